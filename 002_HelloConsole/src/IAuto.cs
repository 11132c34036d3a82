/*
 * A vehicle contract with a model, top speed and movement, which ITank extends with a weapon and
 * firing.
 */
namespace HelloConsole
{
    public interface IAuto
    {
        string Model { get; set; }
        int MaxSpeed { get; set; }
        void Drive();
        void Return();
    }
    public interface ITank : IAuto
    {
        string Weapon { get; set; }
        void Fire();
    }
}
