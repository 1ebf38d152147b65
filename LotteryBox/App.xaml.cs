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
				Plugin.Settings.CurrentSettings().NotificationsEnabled = await DependencyService.Get<IContracts.INotificationSettingsService>().requestPermissions();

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

		/// <summary>The store, as the app menu calls it</summary>
		public static PlatformStore LotteryDataBase => Database;

		private void __InitComponentRuntime()
		{
			this.LoadFromXaml(typeof(App));
		}

		/// <summary>Whether in-app billing runs: then quick picks count against the games bought</summary>
		public static bool IsInAppBillingActive { get; set; }

		/// <summary>The store's connection, for repositories that read and write at once</summary>
		public static SQLite.SQLiteAsyncConnection CurrentSqliteConnection => Database.Connection;

		/// <summary>The services the platform registers, resolved through DependencyService</summary>
		public static DependencyContainer Container { get; } = new DependencyContainer();
		public static App Instance => (App)Current;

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
		/// <summary>The store, under the name that the CloudKit services use</summary>
		public static PlatformStore LotteryDatabase => Database;
	}
}
