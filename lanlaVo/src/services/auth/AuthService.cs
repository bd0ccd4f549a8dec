/*
 * Keeps a list of strings decoded from a JSON array and answers whether a name is in it; until
 * DecodeJsonMap runs, the list is empty and HasAuth returns false.
 */
using System;
using lanlaVo.cs.view_models.person;
using System.Collections.Generic;
using lanlaVo.cs.db.tables;
using System.Linq;
using MvvmCross.Platform;
using MvvmCross.Platform.Converters;
using lanlaVo.cs.app.opt.helpers;
using Newtonsoft.Json.Linq;
using lanlaVo.cs.app.opt.datatype;
using lanlaVo.cs.services.utils;

namespace lanlaVo.cs.services.auth
{
	public class AuthService : IAuthService
	{
		private List<string> _list;
		public AuthService()
		{
			_list = new List<string>();
		}

		public void DecodeJsonMap(JArray json)
		{
            // Clearing first makes each decode replace the list rather than append to it.
            _list.Clear();
			for (int i = 0, l = json.Count; i < l; i++)
			{
				var ele = json[i].ToString();
                _list.Add(ele);
			}
		}

		public List<string> GetList()
		{
            // Returns the live list, not a copy, so a caller's edits change later HasAuth answers.
            return _list;
		}

		public bool HasAuth(string name)
		{
			return _list.Contains(name);
		}
	}
}
