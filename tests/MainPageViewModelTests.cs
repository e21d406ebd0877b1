using System;
using System.IO;
using System.Linq;
using Nito.AsyncEx;
using Todolist.Helpers;
using Todolist.Models;
using Todolist.ViewModels;
using Xunit;

namespace Todolist.Tests
{
    /// <summary>
    /// The view model as MainPage uses it, each command run to its end on an AsyncContext as on the
    /// UI thread. All tests share the todoDB file, so they stay in this one class and run in turn.
    /// </summary>
    public class MainPageViewModelTests
    {
        /// <summary>
        /// xUnit builds a new instance per test, so each test gets its own view model over a
        /// freshly reset table.
        /// </summary>
        private MainPageViewModel _vm;

        public MainPageViewModelTests()
        {
            AsyncContext.Run(async () =>
            {
                await DBHelper.Instance.InitAsync();
                // Empties the table so that the second InitAsync runs against no rows; the tests
                // then expect Seed1 stored open and Seed2 stored done.
                await DBHelper.Instance.TodoTable.DeleteAsync(p => true);
                await DBHelper.Instance.InitAsync();
                this._vm = new MainPageViewModel();
            });
        }

        private string[] Titles()
        {
            return this._vm.Todos.Select(p => p.Title).ToArray();
        }

        private static TodoModel Stored(int id)
        {
            // Reads the row with that id directly from the table, or null when none exists, to
            // check what a command wrote.
            return AsyncContext.Run(() => DBHelper.Instance.TodoTable.Where(p => p.Id == id).FirstOrDefaultAsync());
        }

        /// <summary>
        /// Runs the action to its end and returns the lines that MsgBox showed meanwhile.
        /// </summary>
        private static string[] Shown(Action action)
        {
            var output = new StringWriter();
            // Kept so the finally block restores the console even when the action throws.
            var console = Console.Out;
            Console.SetOut(output);
            try
            {
                AsyncContext.Run(action);
            }
            finally
            {
                Console.SetOut(console);
            }
            // Dropping empty entries turns no output into an empty array rather than one empty
            // string.
            return output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
        }

        private TodoModel SelectFirst()
        {
            // The assignment yields the selected item; First throws if the list is empty.
            return this._vm.CurrentTodo = this._vm.Todos.First();
        }

        [Fact]
        public void StatusFilterShowsOpenTasksAtStartThenAllAndDoneNewestFirst()
        {
            // Seed2 is done, so the open-only view at start lists just Seed1.
            Assert.Equal(new[] { "Seed1" }, this.Titles());

            // View 0 lists every task newest first, and view 2 lists only done tasks.
            foreach (var (index, titles) in new[] { (0, new[] { "Seed2", "Seed1" }), (2, new[] { "Seed2" }) })
            {
                this._vm.SelectedView = this._vm.ViewStatus[index];
                AsyncContext.Run(() => this._vm.ComboSelectionChangedCommand.Execute(null));
                Assert.Equal(titles, this.Titles());
            }

            // Two reloads at once: each task is still listed once.
            AsyncContext.Run(() =>
            {
                // Both reloads start before either finishes; the assert checks that the list is
                // not filled twice.
                this._vm.ComboSelectionChangedCommand.Execute(null);
                this._vm.ComboSelectionChangedCommand.Execute(null);
            });
            Assert.Equal(new[] { "Seed2" }, this.Titles());
        }

        [Fact]
        public void AddStoresAnOpenTaskAndSelectsIt()
        {
            AsyncContext.Run(() => this._vm.AddCommand.Execute(null));

            var todo = this._vm.CurrentTodo;
            Assert.Equal("new items", todo.Title);
            Assert.Contains(todo, this._vm.Todos);
            // Status "0" is the open state in the stored row.
            Assert.Equal("0", Stored(todo.Id).Status);
        }

        [Fact]
        public void SaveWritesEditedTitleAndContent()
        {
            var todo = this.SelectFirst();
            todo.Title = "우유";
            todo.Content = "두 병";

            AsyncContext.Run(() => this._vm.SaveCommand.Execute(null));

            var stored = Stored(todo.Id);
            Assert.Equal("우유", stored.Title);
            Assert.Equal("두 병", stored.Content);
        }

        [Fact]
        public void CompleteStoresDoneAndLeavesTheOpenList()
        {
            var todo = this.SelectFirst();

            AsyncContext.Run(() => this._vm.CompleteCommand.Execute(null));

            var stored = Stored(todo.Id);
            Assert.Equal("1", stored.Status);
            Assert.NotEqual(default(DateTime), stored.Updated);
            Assert.Empty(this._vm.Todos);
        }

        [Fact]
        public void DeleteRemovesTheTaskFromListAndDatabase()
        {
            var todo = this.SelectFirst();

            AsyncContext.Run(() => this._vm.DeleteCommand.Execute(null));

            Assert.Null(Stored(todo.Id));
            Assert.Empty(this._vm.Todos);
            Assert.Null(this._vm.CurrentTodo);
        }

        [Fact]
        public void SaveCompleteAndDeleteDoNothingWithNothingSelected()
        {
            this._vm.CurrentTodo = null;

            Assert.Empty(Shown(() =>
            {
                this._vm.SaveCommand.Execute(null);
                this._vm.CompleteCommand.Execute(null);
                this._vm.DeleteCommand.Execute(null);
            }));

            var all = AsyncContext.Run(() => DBHelper.Instance.TodoTable.OrderBy(p => p.Title).ToListAsync());
            // Ordered by title, the two rows still hold statuses 0 and 1, so none of the commands
            // wrote anything.
            Assert.Equal(new[] { "0", "1" }, all.Select(p => p.Status));
            Assert.Equal(new[] { "Seed1" }, this.Titles());
        }

        [Fact]
        public void WriteThatTouchesNoRowTellsTheUser()
        {
            // Id 999 matches no row, so each write touches nothing and MsgBox reports the failure.
            this._vm.CurrentTodo = new TodoModel { Id = 999, Title = "없는 할 일" };

            Assert.Equal(new[] { "갱신 실패" }, Shown(() => this._vm.SaveCommand.Execute(null)));
            Assert.Equal(new[] { "삭제 실패" }, Shown(() => this._vm.DeleteCommand.Execute(null)));
        }
    }
}
