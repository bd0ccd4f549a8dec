/*
 * Holds the callback that receives a selected date value.
 */
namespace lanlaVo.cs.services.datetime
{
	using System;
	public class DateActionable
	{
		public Action<DateTimeOffset> OnDateSet;
	}
}
