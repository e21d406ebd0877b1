using SQLite;
using System;
using Todolist.Models;
using System.Threading.Tasks;

namespace Todolist.Helpers
{
    /// <summary>
    ///   할 일 보관소 (DAO의 역할 : DB 접근 처리)
    /// </summary>
    public class DBHelper
    {
        private static DBHelper _instance = null;

        public static DBHelper Instance
        {
            get
            {
                // The object is created on first access, and later reads return that same object.
                if (_instance == null) _instance = new DBHelper();

                return _instance;
            }
        }

        /// <summary>
        /// 연결을 위한 개체
        /// </summary>
        private SQLiteAsyncConnection _conn;

        public async Task InitAsync()
        {
            // 연결 개체 생성
            _conn = new SQLiteAsyncConnection("todoDB");

            // 연결하여 테이블 생성.
            await _conn.CreateTableAsync<TodoModel>();

            // 임시 데이터 2개를 넣는다.
            if (await _conn.Table<TodoModel>().CountAsync() == 0)
            {
                await AddTodoAsync(new TodoModel() { Id = 0, Title = "Seed1", Content = "seed1", Created = DateTime.Now, Status = "0" });
                await AddTodoAsync(new TodoModel() { Id = 1, Title = "Seed2", Content = "seed2", Created = DateTime.Now, Status = "1" });
            }            
        }

        public async Task AddTodoAsync(TodoModel addItem)
        {
            
            // InsertAsync returns the number of rows written, so 0 means nothing was inserted.
            if (await _conn.InsertAsync(addItem) == 0)
            {
                Commons.StaticFunctions.MsgBox("추가 실패");
            }
            
        }

        public AsyncTableQuery<TodoModel> TodoTable
        {
            get
            {
                // Builds a new deferred query on each read, and nothing runs until the caller
                // awaits something like ToListAsync.
                return _conn.Table<TodoModel>();
            }
        }        

        public async Task DeleteTodoAsync(TodoModel removeItem)
        {
            
            // Deletes by primary key, so 0 rows means no stored row had that Id.
            if (await _conn.DeleteAsync(removeItem) == 0)
            {
                Commons.StaticFunctions.MsgBox("삭제 실패");
            }
        }

        public async Task UpdateTodoAsync(TodoModel updateItem)
        {            
            if (await _conn.UpdateAsync(updateItem) == 0)
            {
                Commons.StaticFunctions.MsgBox("갱신 실패");
            }
        }


       
    }
}
