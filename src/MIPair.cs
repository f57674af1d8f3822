namespace ThermoFisher.Foundation.IO
{
    /// <summary>
    /// One point of a library spectrum: a mass and its intensity.
    /// </summary>
    public class MIPair
    {
        private double m_Mass;
        private double m_Intensity;

        public MIPair()
        {
        }

        /// <summary>
        /// Mass of the point.
        /// </summary>
        public double MipairMass
        {
            get { return this.m_Mass; }
            set { this.m_Mass = value; }
        }

        /// <summary>
        /// Intensity of the point.
        /// </summary>
        public double MipairIntensity
        {
            get { return this.m_Intensity; }
            set { this.m_Intensity = value; }
        }
    }
}
