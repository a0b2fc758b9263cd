/*
 * Shows an animated waiting window while Modbus polling is suspended and keeps it open until
 * TConfigFile.Setup.Modbus.SuspendPooling turns false. A timer started on load checks the flag
 * every 100 ms and closes the window, while the Closing handler cancels any close attempted while
 * the flag is still set.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.ComponentModel;

namespace WinRecorderStore.Modbus
{
	/// <summary>
	/// FLGKDownload.xaml の相互作用ロジック
	/// </summary>
	public partial class FLGKDownload : Window
	{
		DispatcherTimer timer;

		public FLGKDownload()
		{
			InitializeComponent();
		}

		void Window_Loaded(object sender, RoutedEventArgs e)
		{
			// The image height swings from 20 to 36 and back, one second each way.
			DoubleAnimation animation_thick = new DoubleAnimation(20, 36, new Duration(TimeSpan.FromSeconds(1)))
				{
					AutoReverse = true,
					RepeatBehavior = RepeatBehavior.Forever
				};

			// The offset runs from 0 to 255 in two seconds, then restarts at 0 without reversing.
			DoubleAnimation animation_Pos = new DoubleAnimation(0, 255, new Duration(TimeSpan.FromSeconds(2)))
			{
				AutoReverse = false,
				RepeatBehavior = RepeatBehavior.Forever
			};

			LGKImage.BeginAnimation(Image.HeightProperty, animation_thick);
			LGKImagePos.BeginAnimation(TranslateTransform.XProperty, animation_Pos);

			//データの更新をチェックして、終了するかどうかを判断するためのタイマーを作成
			timer = new DispatcherTimer();
			timer.Interval = TimeSpan.FromMilliseconds(100);
			timer.Tick += new EventHandler(Timer_Tick);
			timer.Start();
		}

		void Timer_Tick(object sender, EventArgs e)
		{
			//更新が終ったら、画面を閉じる
			if (!TConfigFile.Setup.Modbus.SuspendPooling)
				Close();
		}

		//本アプリケーションがデータ取得中は画面を閉じられないようにする
		void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			e.Cancel = TConfigFile.Setup.Modbus.SuspendPooling;
			// A close that goes through stops the timer, so it no longer ticks on a closed window.
			if (!e.Cancel)
				timer.Stop();
		}
	}
}
