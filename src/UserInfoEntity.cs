/*
 * Serializable list of user rows with names, id, avatar URL, level and a flag for the local user;
 * it is a plain class, not an asset.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class UserInfoEntity
{
	public List<Param> Params;

	public UserInfoEntity()
	{
		Params = new List<Param>();
	}

	[Serializable]
	public class Param
	{
		public string Name;
		public string FirstName;
		public string UserId;
		public string UrlAvatar;
		public int CurrentLevel;
		public bool IsMe;
	}
}
