// Stand-in for the phone's Xamarin.Forms platform: renders nothing, answers prompts with Answer.
using System;
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Stubs
{
	public class PhonePlatform : DispatchProxy
	{
		public static string Answer;

		public static void Start()
		{
			Device.PlatformServices = Create<IPlatformServices, PhonePlatform>();
			DependencyService.RegisterSingleton(Create<ISystemResourcesProvider, PhonePlatform>());
			// Each prompt completes at once with the static Answer, where a real Xamarin.Forms
			// platform shows a dialog and waits for input.
			MessagingCenter.Subscribe<Page, PromptArguments>(typeof(PhonePlatform), Page.PromptSignalName, (page, prompt) => prompt.SetResult(Answer));
		}

		// As a renderer does, so that the page's prompts are sent.
		public static void Show(Application app) => ((IVisualElementController)app.MainPage).IsPlatformEnabled = true;

		protected override object Invoke(MethodInfo method, object[] args)
		{
			switch (method.Name)
			{
				case "GetNamedSize": return 14.0;
				case "get_IsInvokeRequired": return false;
				case "get_RuntimePlatform": return "Stub";
				case "get_RequestedTheme": return OSAppTheme.Light;
				case "GetAssemblies": return AppDomain.CurrentDomain.GetAssemblies();
				case "GetSystemResources": return new ResourceDictionary();
				default: throw new NotSupportedException(method.Name);
			}
		}
	}
}
