using System;
using Windows.UI.Popups;

namespace Todolist.Commons
{
    public static class StaticFunctions
    {
        /// <summary>
        /// 사용자에게 메시지 창을 띄운다. 호출한 쪽은 창이 닫히기를 기다리지 않는다.
        /// </summary>
        public static async void MsgBox(string message)
        {
            await new MessageDialog(message).ShowAsync();
        }
    }
}
