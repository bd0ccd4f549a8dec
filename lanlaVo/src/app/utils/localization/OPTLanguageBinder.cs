/*
 * Language binder registered in CoreApp for IMvxLanguageBinder; it looks up the text provider from
 * the IoC container on every access.
 */
using System;
using MvvmCross.Localization;
using MvvmCross.Platform;

namespace lanlaVo.cs.app.utils.localization
{
	public class OPTLanguageBinder : MvxLanguageBinder
	{
		public OPTLanguageBinder(Type owningObject) : base(owningObject)
		{

		}

		public OPTLanguageBinder(string namespaceName = null, string typeName = null) : base(namespaceName, typeName)
		{

		}

        protected override IMvxTextProvider TextProvider
            => Mvx.Resolve<IMvxTextProvider>();
	}
}
