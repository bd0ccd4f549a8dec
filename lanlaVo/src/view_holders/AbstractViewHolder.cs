/*
 * Base for list-item view models that wrap one item of type T and pass the navigation service to
 * BaseViewModel; subclasses read the wrapped item through Item to expose bindable properties.
 */
using System;
using lanlaVo.cs.app.opt.view_models;
using MvvmCross.Core.Navigation;

namespace lanlaVo.cs.view_holders
{
	public abstract class AbstractViewHolder<T>: BaseViewModel
	{
		protected T _item;

		public T Item
		{
			get
			{
				return _item;
			}
			set
			{
				this._item = value;
			}
		}

		public AbstractViewHolder (IMvxNavigationService navigationService) : base(navigationService)
		{
		}

		public AbstractViewHolder (IMvxNavigationService navigationService, T item) : base(navigationService)
		{
			this.Item = item;
		}

		public override string GetName ()
		{
			return string.Empty;
		}

		/// <summary>
		/// Returns the trimmed text, or an empty string when str is null, so callers never receive
		/// null.
		/// </summary>
		protected string getString(string str)
		{
			string value = "";

			if (str != null) {
				value = str.Trim ();
			}

			return value;
		}

	}
}
