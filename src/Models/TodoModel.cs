using SQLite;
using System;
using Todolist.Commons;

namespace Todolist.Models
{
    public class TodoModel : BindableBase
    {
        public TodoModel()
        {
           
        }


        /// <summary>
        /// With AutoIncrement the database assigns the key on insert, and DBHelper's DeleteAsync
        /// and UpdateAsync match rows by this value.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        private string _title = default(string);
        public string Title
        {
            get { return _title; }
            set { this.SetProperty(ref this._title, value); }
        }

        private string _content;
        public string Content
        {
            get { return _content; }
            set { this.SetProperty(ref this._content, value); }
        }

        private string _status;
        /// <summary>
        /// Status is kept as a string, and the seed rows use "0" and "1".
        /// </summary>
        public string Status
        {
            get { return _status; }
            set { this.SetProperty(ref this._status, value); }
        }


        private DateTime _created;
        public DateTime Created
        {
            get { return _created; }
            set { _created = value; }
        }

        private DateTime _updated;
        public DateTime Updated
        {
            get
            {
                return _updated;
            }
            set
            {
                _updated = value;
            }
        }

    }
}
