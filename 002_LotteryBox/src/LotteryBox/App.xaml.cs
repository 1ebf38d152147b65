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

		/// <summary>The store, under the name that the CloudKit services use</summary>
		public static PlatformStore LotteryDatabase => Database;
	}
}
