/*
 * Builds a display name by joining the salutation text for an id with the last and first names,
 * separated by spaces.
 */
using System;
using System.Collections.Generic;
using lanlaVo.cs.view_models.person;
using lanlaVo.cs.services.person;
using MvvmCross.Platform;

namespace lanlaVo.cs.app.opt.helpers.person
{
	public static class PersonHelper
	{
		public static String constructName(int salutaion, String lastname, String firstname) {
			String arrow = @" ";
			List<string> names = new List<String>();
			ISalutationService service = Mvx.Resolve<ISalutationService> ();
			Salutation salutationItem = service.GetSalutationById (salutaion);
			names.Add (salutationItem.NAME);
			// Only null parts are skipped, so an empty lastname still adds a blank, giving "S  F".
			if(lastname != null) {
				names.Add (lastname);
			}
			if(firstname != null) {
				names.Add (firstname);
			}
			return String.Join (arrow, names);
		}
	}
}
