namespace Entidades
{
    /// <summary>
    /// Four states of an entity; the data classes name them in several ways, all aliases of one of the four.
    /// </summary>
    public enum StatusType
    {
        UNCHANGED = 0, UnChanged = 0, Unchanged = 0, SAVED = 0, None = 0, Nothing = 0, NonModified = 0, Standby = 0, Get = 0, Consulted = 0, Reset = 0,
        NEW = 1, New = 1, Add = 1, Insert = 1, Create = 1,
        EDITED = 2, EDIT = 2, Edit = 2, Edited = 2, Modified = 2, Modify = 2, Update = 2, Changed = 2,
        DELETED = 3, DELETE = 3, Delete = 3, Destroy = 3, Erased = 3
    }
}
