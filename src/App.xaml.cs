using Todolist.Helpers;
using Windows.ApplicationModel.Activation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;

namespace Todolist
{
    /// <summary>
    /// 앱의 시작: DB를 연 뒤 메인 페이지를 보여 준다.
    /// </summary>
    sealed partial class App : Application
    {
        public App()
        {
            this.InitializeComponent();
        }

        protected override async void OnLaunched(LaunchActivatedEventArgs e)
        {
            if (Window.Current.Content == null)
            {
                // 뷰 모델이 테이블을 읽으므로 DB를 먼저 연다.
                await DBHelper.Instance.InitAsync();

                var rootFrame = new Frame();
                Window.Current.Content = rootFrame;
                rootFrame.Navigate(typeof(MainPage), e.Arguments);
            }

            Window.Current.Activate();
        }
    }
}
