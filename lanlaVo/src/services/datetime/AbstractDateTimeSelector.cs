/*
 * Common base that lets callers fire any date or time selector through Trigger.
 */
using System;
namespace lanlaVo.cs.services.datetime
{
	public abstract class AbstractDateTimeSelector
	{
		public abstract void Trigger(DateTimeOffset dt);
	}
}
