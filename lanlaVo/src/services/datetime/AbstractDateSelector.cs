/*
 * Base for date pickers. Trigger forwards the chosen value to the OnDateSet delegate of the
 * DateActionable passed to Init, so Init must run before Trigger.
 */
namespace lanlaVo.cs.services.datetime
{
	using System;

	public abstract class AbstractDateSelector : AbstractDateTimeSelector
	{
		protected DateActionable actionable;
		public AbstractDateSelector()
		{
		}

		public void Init(DateActionable actionable)
		{
			this.actionable = actionable;
		}

		public override void Trigger(DateTimeOffset dt)
		{
			this.actionable.OnDateSet(dt);
		}
	}
}
