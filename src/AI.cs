namespace Blox
{
    /// <summary>
    /// The behaviour of an Entity, run by Entity.render every frame while it exists.
    /// </summary>
    abstract class AI
    {
        public abstract bool exists { get; }
        public abstract string name { get; }
        public abstract float maxhealth { get; }
        public abstract int id { get; set; }
        public abstract void update(Entity e, World world);
    }
}
