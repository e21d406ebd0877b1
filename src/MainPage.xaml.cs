using Windows.UI.Xaml.Controls;

namespace Todolist
{
    /// <summary>
    /// 할 일 목록 페이지. 뷰 모델은 XAML에서 DataContext로 만든다.
    /// </summary>
    public sealed partial class MainPage : Page
    {
        public MainPage()
        {
            this.InitializeComponent();
        }
    }
}
