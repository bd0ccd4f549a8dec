/*
 * Time counterpart of the date selector. Trigger passes the chosen value to the TimeActionable's
 * OnTimeSet. That actionable is set through Init or the one-argument constructor; the
 * parameterless constructor leaves it unset until Init runs.
 */
namespace lanlaVo.cs.services.datetime
{
	using System;

	public abstract class AbstractTimeSelector : AbstractDateTimeSelector
	{
		protected TimeActionable actionable;
		public AbstractTimeSelector() : base()
		{
		}

		public AbstractTimeSelector(TimeActionable actionable) : base()
		{
			this.Init(actionable);
		}

		public void Init(TimeActionable actionable)
		{
			this.actionable = actionable;
		}

		public override void Trigger(DateTimeOffset dt)
		{
			this.actionable.OnTimeSet(dt);
		}
	}
}
