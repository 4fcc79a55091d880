using System;

namespace CircuitDesignPackage.Misc
{
    #region Objects

    /// <summary>
    /// Circuit App Settings Object
    /// </summary>
    public class Settings
    {
        // circuit tolerence
        private double _tolerence;
        // text glow step time
        private double _textGlowStep;
        // project open once at least;
        private bool _atLeastOnceOpenProject;

        /// <summary>
        /// These are defaults only. No setter checks its value, so a zero or negative tolerance or
        /// glow step is accepted as given.
        /// </summary>
        public Settings()
        {
            Tolerence = 0.001;
            TextGlowStep = 0.2;
            AtLeastOnceOpenProject = false;
        }

        public double Tolerence { get => _tolerence; set => _tolerence = value; }
        public double TextGlowStep { get => _textGlowStep; set => _textGlowStep = value; }
        public bool AtLeastOnceOpenProject { get => _atLeastOnceOpenProject; set => _atLeastOnceOpenProject = value; }
    }

    #endregion
}
