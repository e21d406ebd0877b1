using System;
using System.Linq;
using Nito.AsyncEx;
using Todolist.Helpers;
using Todolist.ViewModels;

namespace Todolist
{
    /// <summary>
    /// The UWP host's part on a console: opens the database as App does, creates the view model as
    /// MainPage does, and turns each typed line into what a control of the page does to it. Every
    /// step runs to its end on this one thread, as on the UI dispatcher, before the page is printed.
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            MainPageViewModel vm = null;
            AsyncContext.Run(async () =>
            {
                await DBHelper.Instance.InitAsync();
                vm = new MainPageViewModel();
            });
            Print(vm);

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                AsyncContext.Run(() => Do(vm, line.Trim()));
                Print(vm);
            }
        }

        private static void Do(MainPageViewModel vm, string line)
        {
            var parts = line.Split(new[] { ' ' }, 2);
            var text = parts.Length > 1 ? parts[1] : string.Empty;
            int number;
            bool isNumber = int.TryParse(text, out number);

            switch (parts[0])
            {
                case "view" when isNumber && number >= 0 && number < vm.ViewStatus.Count:
                    vm.SelectedView = vm.ViewStatus[number];
                    vm.ComboSelectionChangedCommand.Execute(null);
                    break;
                case "select" when isNumber && vm.Todos.Any(p => p.Id == number):
                    vm.CurrentTodo = vm.Todos.First(p => p.Id == number);
                    break;
                case "title":
                    if (vm.CurrentTodo != null) vm.CurrentTodo.Title = text;
                    break;
                case "content":
                    if (vm.CurrentTodo != null) vm.CurrentTodo.Content = text;
                    break;
                case "add":
                    vm.AddCommand.Execute(null);
                    break;
                case "save":
                    vm.SaveCommand.Execute(null);
                    break;
                case "complete":
                    vm.CompleteCommand.Execute(null);
                    break;
                case "delete":
                    vm.DeleteCommand.Execute(null);
                    break;
                default:
                    Console.WriteLine("view N | select ID | title TEXT | content TEXT | add | save | complete | delete");
                    break;
            }
        }

        private static void Print(MainPageViewModel vm)
        {
            Console.WriteLine("== " + vm.SelectedView.Name);
            foreach (var todo in vm.Todos)
            {
                Console.WriteLine("{0} [{1}] {2} | {3} | {4}", todo.Id, todo.Status, todo.Title, todo.Content, todo.Created);
            }
            Console.WriteLine("선택: " + (vm.CurrentTodo == null ? "없음" : vm.CurrentTodo.Id.ToString()));
        }
    }
}
