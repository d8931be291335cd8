/*
 * Row classes that sqlite-net maps to tables, each with an auto-incremented integer primary key
 * and plain columns; the outer class holds no data and only groups them.
 */
using SQLite;

namespace DorsaTra.AlexMobile.Android
{
    public class ALCSQLiteClasses
    {
        public ALCSQLiteClasses()
        {
        }

        public class ALUsers
        {
            [PrimaryKey, AutoIncrement]
            public int Id { get; set; }

            public string Username { get; set; }

            /// <summary>
            /// Stored as one text column, so whatever structure this string carries is opaque to
            /// the table and must be serialized and parsed by the caller.
            /// </summary>
            public string JsonData { get; set; }
        }

        public class CustomSettings
        {
            [PrimaryKey, AutoIncrement]
            public int Id { get; set; }

            public string CustomSettingsString { get; set; }
        }

        public class GuestUserData
        {
            [PrimaryKey, AutoIncrement]
            public int Id { get; set; }

            public string FirstName { get; set; }

            public string LastName { get; set; }

            public string Email { get; set; }

            public string Phone { get; set; }

            public bool AddComment { get; set; }

            public bool ReceiveAdvancedNotification { get; set; }

            public int AdvancedNotificationDays { get; set; }

        }
    }
}
