/*
 * Abstract plane holding engine type, pilot count and top speed, all set by the constructor and
 * writable afterwards; each subclass supplies its own Fire.
 */
namespace HelloConsole
{
    public abstract class CPlaneBase
    {
        private string myEngineType;
        /// <summary>
        /// Counts and speed are uint, so negative values cannot be stored.
        /// </summary>
        private uint myPilotCount;
        private uint myMaxSpeed;

        public CPlaneBase(string sEngine, uint iPilotCount, uint iMaxSpeed)
        {
            EngineType = sEngine;
            PilotCount = iPilotCount;
            MaxSpeed = iMaxSpeed;
        }
        public string EngineType
        {
            get { return this.myEngineType; }
            set { myEngineType = value; }
        }
        public uint PilotCount
        {
            get { return this.myPilotCount; }
            set { myPilotCount = value; }
        }
        public uint MaxSpeed
        {
            get { return this.myMaxSpeed; }
            set { this.myMaxSpeed = value; }
        }
        public abstract void Fire();
    }
}
