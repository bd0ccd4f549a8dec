/*
 * Holds the callback that receives a selected time value.
 */
namespace lanlaVo.cs.services.datetime
{
	using System;
	public class TimeActionable
	{
		public Action<DateTimeOffset> OnTimeSet;
	}
}
