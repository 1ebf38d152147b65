using LotteryBox.Data;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LotteryBox
{
	public partial class App : Application
	{
		private static bool _IsFakeVersion;
		private static PlatformStore _Database;

		public static PlatformStore Database => _Database ?? (_Database = new PlatformStore());

		private static bool CanSavePushNotification
		{
			set
			{

			}
		}

		public App()
		{
			__InitComponentRuntime();
			MainPage = new Controls.CustomTabbedPage();
		}
		#region App Initial Setup
		public static Task<PlatformStore> CreateDatabase()
		{
			return Task.Run(() =>
			{
				_Database = new PlatformStore();
				return _Database;
			});
		}

		protected async override void OnStart()
		{
			try
			{
				await CreateDatabase();


				await _Database.GetInitialSetup();

			}
			catch
			{

			}

		}

		[System.CodeDom.Compiler.GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
		private void InitializeComponent()
		{

		}
		#endregion

		private void __InitComponentRuntime()
		{
			this.LoadFromXaml(typeof(App));
		}

		public static App Instance => (App)Current;

		/// <summary>The navigation of the page the user sees</summary>
		public static INavigation Navigation => Current.MainPage.Navigation;

		/// <summary>The categories of the app's messages</summary>
		public static System.Collections.Generic.List<(int CategoryID, string CategoryName)> Categories { get; } = new System.Collections.Generic.List<(int CategoryID, string CategoryName)>();

		/// <summary>The games of the Lottery Box apps that the app's messages name</summary>
		public static System.Collections.Generic.List<Models.GameInfo> GameInfos { get; } = new System.Collections.Generic.List<Models.GameInfo>();

		public AppMessenger MessagingService { get; } = new AppMessenger();

		/// <summary>Sends the app's messages to the pages that subscribe to them (MessagingCenter)</summary>
		public class AppMessenger
		{
			public Task SendMessageAsync<T>(string message, T args)
			{
				MessagingCenter.Send(Instance, message, args);
				return Task.CompletedTask;
			}
		}
	}
}
