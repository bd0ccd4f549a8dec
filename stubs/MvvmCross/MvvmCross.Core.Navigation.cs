// Stands in for MvvmCross's navigation service, view dispatcher and view presenter interface.
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;

namespace MvvmCross.Core.Views
{
	// The platform's presenter: shows the view of a request, closes the view of a view model.
	public interface IMvxViewPresenter
	{
		void Show(MvxViewModelRequest request);
		void ChangePresentation(MvxPresentationHint hint);
		void Close(IMvxViewModel viewModel);
	}

	public interface IMvxViewDispatcher
	{
		bool ShowViewModel(MvxViewModelRequest request);
	}

	// Hands requests to the registered presenter on the main thread.
	public class MvxViewDispatcher : IMvxViewDispatcher
	{
		public bool ShowViewModel(MvxViewModelRequest request)
		{
			MvxMainThread.Run(() => Mvx.Resolve<IMvxViewPresenter>().Show(request));
			return true;
		}
	}
}

namespace MvvmCross.Core.Navigation
{
	public interface IMvxNavigationService
	{
		Task Navigate<TViewModel>(IMvxBundle presentationBundle = null) where TViewModel : IMvxViewModel;
		Task Navigate(IMvxViewModel viewModel, IMvxBundle presentationBundle = null);
		Task<TResult> Navigate<TResult>(IMvxViewModelResult<TResult> viewModel, IMvxBundle presentationBundle = null);
		Task<bool> Close(IMvxViewModel viewModel);
		Task<bool> Close<TResult>(IMvxViewModelResult<TResult> viewModel, TResult result);
	}

	// Builds the view model (loader), runs Prepare and Initialize, then shows it through the view dispatcher.
	public class MvxNavigationService : IMvxNavigationService
	{
		public Task Navigate<TViewModel>(IMvxBundle presentationBundle = null) where TViewModel : IMvxViewModel
			=> Navigate(Mvx.Resolve<IMvxViewModelLoader>().LoadViewModel(new MvxViewModelRequest(typeof(TViewModel), null, presentationBundle), null), presentationBundle);

		public async Task Navigate(IMvxViewModel viewModel, IMvxBundle presentationBundle = null)
		{
			viewModel.Prepare();
			await viewModel.Initialize();
			Mvx.Resolve<IMvxViewDispatcher>().ShowViewModel(new MvxViewModelInstanceRequest(viewModel, presentationBundle));
		}

		// Completes with the value given to Close<TResult> or set on CloseCompletionSource.
		public async Task<TResult> Navigate<TResult>(IMvxViewModelResult<TResult> viewModel, IMvxBundle presentationBundle = null)
		{
			var closed = viewModel.CloseCompletionSource = new TaskCompletionSource<object>();
			await Navigate((IMvxViewModel)viewModel, presentationBundle);
			return (TResult)await closed.Task;
		}

		public Task<bool> Close(IMvxViewModel viewModel)
		{
			MvxMainThread.Run(() => Mvx.Resolve<IMvxViewPresenter>().Close(viewModel));
			return Task.FromResult(true);
		}

		public Task<bool> Close<TResult>(IMvxViewModelResult<TResult> viewModel, TResult result)
		{
			viewModel.CloseCompletionSource?.TrySetResult(result);
			return Close(viewModel);
		}
	}
}
