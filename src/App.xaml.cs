/*
 * Starts the application by preparing a Custom folder beside the executable, showing a splash
 * image from it if present, and loading link and shared-folder settings from its Info.xml into
 * MyApplication. When Info.xml is missing or unreadable, CreateNewInfo writes defaults instead.
 * Every file under the shared folder is then passed to MyApplication.SharedFile, and unhandled
 * exceptions are logged to a timestamped file before shutdown.
 */
using System;
using System.Windows;
using System.IO;
using System.Xml.Serialization;
using System.Diagnostics;
using System.Collections;

namespace WinRecorderStore
{
	/// <summary>
	/// App.xaml の相互作用ロジック
	/// </summary>
	public partial class App : Application
	{
		string CustomFile;

		protected override void OnStartup(StartupEventArgs e)
		{
			// Registered first so that failures in the folder and file work below are also logged.
			AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

			#region スプラッシュスクリーンの表示

			string SplashScreenFolder = AppDomain.CurrentDomain.BaseDirectory + "Custom";

			// On a first run the folder is created empty, so no splash screen appears until
			// SplashScreen.png is placed there.
			if (!Directory.Exists(SplashScreenFolder))
			{
				Directory.CreateDirectory(SplashScreenFolder);
			}
			else if (File.Exists(SplashScreenFolder + @"\SplashScreen.png"))
			{
				MyApplication.SS = new FSpashScreen(SplashScreenFolder + @"\SplashScreen.png");
				MyApplication.SS.Show();
			}

			#endregion スプラッシュスクリーンの表示

			#region カスタマイズファイルの作成

			CustomFile = SplashScreenFolder + @"\Info.xml";

			if (File.Exists(CustomFile))
			{
				try
				{
					using (FileStream fs = new FileStream(CustomFile, FileMode.Open, FileAccess.Read))
					{
						// A file that does not fit CustomInfo throws here, and a null result makes
						// the property reads below throw; both reach the catch, which overwrites
						// the file with defaults.
						CustomInfo custominfo = new XmlSerializer(typeof(CustomInfo)).Deserialize(fs) as CustomInfo;
						fs.Close();
						fs.Dispose();
						MyApplication.TextLink = custominfo.TextLink;
						MyApplication.Link = custominfo.Link;
						MyApplication.CommonFileFolder = custominfo.CommonFileFolder;
					}
				}
				catch
				{
					CreateNewInfo();
				}
			}
			else
			{
				CreateNewInfo();
			}
			#endregion カスタマイズファイルの作成

			//共通ファイルの設定
			Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + MyApplication.CommonFileFolder);
			// CommonFileFolder is appended with no separator, so it must begin with one to name a
			// subfolder of common application data.
			var files = Directory.GetFiles(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + MyApplication.CommonFileFolder, "*.*", SearchOption.AllDirectories);
			foreach (string file in files) MyApplication.SharedFile(file);

			//プログラムの実行
			try
			{
				// Errors raised by base startup are shown in a message box instead of reaching the
				// unhandled-exception handler.
				base.OnStartup(e);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
		}

		/// <summary>
		/// 例外が発生した時に呼ばれる
		/// </summary>
		void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			Exception exception = e.ExceptionObject as Exception;

			if (exception != null)
			{
				//エラーログフォルダの作成
				string Folder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Galsanor Control\WinRecorderStore\ErrorLog\";
				if (!Directory.Exists(Folder))
				{
					Directory.CreateDirectory(Folder);
				}

				//ログファイルの作成（ファイル名を今の日時から決める）
				using (FileStream file = File.OpenWrite(Folder + string.Format("{0:D4}{1:D2}{2:D2}_{3:D2}{4:D2}{5:D2}.wrcelog", DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second)))
				{
					// The file name pads each time part with zeros, so a crash at 9:05:03 gives a
					// name ending in _090503.wrcelog, and names sort by time.
					StreamWriter writer = new StreamWriter(file);

					writer.WriteLine("Message:\r\n{0}\r\n", exception.Message);
					writer.WriteLine("Source:\r\n{0}\r\n", exception.Source);
					writer.WriteLine("StackTrace:\r\n{0}\r\n", exception.StackTrace);
					writer.WriteLine("Data:\r\n");
					foreach (DictionaryEntry de in exception.Data)
					{
						writer.WriteLine("Key {0}={1}", de.Key, de.Value);
					}
					writer.WriteLine("\r\n=========================\r\n");
					writer.WriteLine("Full Error Message:\r\n{0}\r\n", exception.ToString());

					writer.Close();
				}

				// The message box and opening the log folder happen only when the exception object
				// is an Exception; shutdown below does not depend on that.
				MessageBox.Show("The application encountered an unexpected error, therefore, will be closed", "Fatal Application Error", MessageBoxButton.OK, MessageBoxImage.Stop);

				Process.Start(Folder);
			}

			// Shutdown must run on the UI thread, and the exception may come from a worker thread.
			if (e.IsTerminating)
			{
				Current.Dispatcher.Invoke(new Action(() => Current.Shutdown()));
			}
		}

		/// <summary>
		/// Overwrites Info.xml with a default CustomInfo, copies those defaults into MyApplication,
		/// then registers the file through SharedFile; it relies on CustomFile already being set by
		/// OnStartup.
		/// </summary>
		void CreateNewInfo()
		{
			using (FileStream fs = new FileStream(CustomFile, FileMode.Create, FileAccess.Write))
			{
				CustomInfo custominfo = new CustomInfo();
				new XmlSerializer(typeof(CustomInfo)).Serialize(fs, custominfo);
				fs.Close();
				fs.Dispose();
				MyApplication.TextLink = custominfo.TextLink;
				MyApplication.Link = custominfo.Link;
				MyApplication.CommonFileFolder = custominfo.CommonFileFolder;
			}

			//作成したカスタマイズファイルを指定
			MyApplication.SharedFile(CustomFile);

		}
	}
}
