/*
 * Component holding a list of weapon icon rows with ID, name, title, sprite path and state.
 */
using System.Collections.Generic;
using UnityEngine;

public class IconWeaponEntity : MonoBehaviour
{
    public List<Param> Params;

    public class Param
    {
        public int ID;
        public string Name;
        public string Title;
        public string SpritePath;
        public bool State;
    }
}
