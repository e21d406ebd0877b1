using System;
using System.Collections.Generic;
using System.Linq;
using Windows.ApplicationModel;
using Todolist.Commons;
using Todolist.Helpers;
using Todolist.Models;
using System.Collections.ObjectModel;

namespace Todolist.ViewModels
{
    public class MainPageViewModel : BindableBase
    {
        private TodoModel _currentTodo;
        private int _viewSelectedIndex;

        #region Public Bindables
        public IList<PublicModel> ViewStatus { get; set; }
        public ICollection<TodoModel> Todos { get; set; }

        public TodoModel CurrentTodo
        {
            get { return _currentTodo; }
            set { SetProperty(ref _currentTodo, value); }
        }

        #endregion

        #region Command
        #region AddCommand
        private RelayCommand _addCommand;
        public RelayCommand AddCommand
        {
            get
            {
                return _addCommand ?? (_addCommand = new RelayCommand(async (obj) =>
                {
                    var nextId = Todos.Any() ? Todos.Max(p => p.Id) : 0;
                    nextId++;
                    var todo = new TodoModel
                    {
                        Id = nextId,
                        Title = "new items",
                        Created = DateTime.Now,
                        Status = "0",
                    };
                    // The task is added to the collection before the database write is awaited, so
                    // the list shows it at once. CurrentTodo is set only after the insert has
                    // finished.
                    Todos.Add(todo);
                    await DBHelper.Instance.AddTodoAsync(todo);
                    CurrentTodo = todo;
                }
                ));
            }
        }
        #endregion
        #region SaveCommand
        private RelayCommand _saveCommand;
        public RelayCommand SaveCommand
        {
            get
            {
                return _saveCommand ?? (_saveCommand = new RelayCommand(async (obj) =>
                {
                    if (CurrentTodo != null)
                    {
                        // With no current task selected, the command does nothing.
                        await DBHelper.Instance.UpdateTodoAsync(CurrentTodo);
                    }
                }
                ));
            }
        }
        #endregion
        #region CompleteCommand
        private RelayCommand _completeCommand;
        public RelayCommand CompleteCommand
        {
            get
            {
                return _completeCommand ?? (_completeCommand = new RelayCommand(async (obj) =>
                {
                    if (CurrentTodo != null)
                    {
                        // Status "1" matches the Code of the filter with Id "2". The reload that
                        // follows the update keeps or drops the task according to the active
                        // filter.
                        CurrentTodo.Status = "1";
                        CurrentTodo.Updated = DateTime.Now;
                        await DBHelper.Instance.UpdateTodoAsync(CurrentTodo);
                        // The reload is not awaited, because RefreshListAsync returns void.
                        RefreshListAsync();
                    }
                }
                ));
            }
        }
        #endregion
        #region Delete
        private RelayCommand _deleteCommand;
        public RelayCommand DeleteCommand
        {
            get
            {
                return _deleteCommand ?? (_deleteCommand = new RelayCommand(async (obj) =>
                {
                    if (CurrentTodo != null)
                    {
                        // The task is kept in a local so that the same task is deleted from the
                        // database even if CurrentTodo changes while the collection is updated or
                        // the delete is awaited.
                        var todo = CurrentTodo;
                        Todos.Remove(todo);
                        await DBHelper.Instance.DeleteTodoAsync(todo);
                        CurrentTodo = null;
                    }
                }
                ));
            }
        }
        #endregion

        #region ComboSelectionChangedCommand
        private RelayCommand _comboSelectionChangedCommand;
        public RelayCommand ComboSelectionChangedCommand
        {
            get
            {
                return _comboSelectionChangedCommand ?? (_comboSelectionChangedCommand = new RelayCommand((obj) =>
                {
                    // The list is reloaded for the SelectedView now set. selectFirst stays false,
                    // so CurrentTodo is not reset.
                    RefreshListAsync();
                }
                ));
            }
        }
        #endregion
        #endregion
        IList<TodoModel> _allTodos;
        /// <summary>
        /// Async void, so callers cannot await it. The list is cleared only once the query has
        /// returned, so reloads that overlap do not list a task twice. With selectFirst, the first
        /// task loaded becomes CurrentTodo.
        /// </summary>
        private async void RefreshListAsync(bool selectFirst = false)
        {
            if (SelectedView != null)
            {
                if (Todos != null)
                {
                    // A task is kept when its Status equals the filter's Code, or when the Code is
                    // empty. For example, Code "0" keeps only Status "0", while Code "" keeps
                    // every task.
                    var list = await DBHelper.Instance.TodoTable.Where(todo => todo.Status == SelectedView.Code || SelectedView.Code == string.Empty).OrderByDescending(todo => todo.Created).ToListAsync();
                    Todos.Clear();
                    foreach (var item in list)
                    {
                        Todos.Add(item);
                    }
                    if (selectFirst)
                    {
                        // FirstOrDefault gives null when the filter matched no tasks.
                        CurrentTodo = Todos.FirstOrDefault();
                    }
                }
            }
        }
        private PublicModel _selectedView;
        public PublicModel SelectedView
        {
            get { return _selectedView; }
            set { SetProperty(ref _selectedView, value); }
        }

        public MainPageViewModel()
        {
            ViewStatus = new List<PublicModel>()
            {
                new PublicModel(){Id="0",Name="전체",Code=""},
                new PublicModel(){Id="1",Name="미완료",Code="0"},
                new PublicModel(){Id="2",Name="완료",Code="1"},

            }; SelectedView = ViewStatus.FirstOrDefault(p => p.Id == "1");
            // An ObservableCollection is used so that the Add, Remove and Clear calls in the
            // commands reach the bound view.
            Todos = new ObservableCollection<TodoModel>();
            if (DesignMode.DesignModeEnabled)
            {
                // The design-time sample list is a plain List, so it is never refreshed from the
                // database.
                Todos = new List<TodoModel>
            { 
                new TodoModel { Id=0 ,Title = "todo0",Content="todotodo", Status = "1" ,Created = DateTime.Now},
                new TodoModel { Id=1 ,Title = "todo1",Content="todotodo",  Status = "1" ,Created = DateTime.Now},
                new TodoModel { Id=2 ,Title = "todo2",Content="todotodo",  Status = "0" ,Created = DateTime.Now},
                new TodoModel { Id=3 ,Title = "todo3",Content="todotodo",  Status = "0" ,Created = DateTime.Now},
                new TodoModel { Id=4 ,Title = "todo4",Content="todotodo",  Status = "1" ,Created = DateTime.Now},
                new TodoModel { Id=5 ,Title = "todo5",Content="todotodo",  Status = "0" ,Created = DateTime.Now},
                new TodoModel { Id=6 ,Title = "todo6",Content="todotodo", Status = "0" ,Created = DateTime.Now},
                new TodoModel { Id=7 ,Title = "todo7",Content="todotodo", Status = "1" ,Created = DateTime.Now},
            };
            }
            else
            {
                // selectFirst is passed as true so the first loaded task becomes current once the
                // query returns.
                RefreshListAsync(true);
            }

            // At run time the reload is usually still waiting on the query here, so it selects the
            // first task itself once the list is loaded.
            CurrentTodo = Todos.FirstOrDefault();
        }

    }
}
