namespace Entidades
{
    /// <summary>
    /// Base of every entity: the state that tells Save what to do with it.
    /// </summary>
    public abstract class Entity
    {
        public StatusType statusType { get; set; }
    }
}
