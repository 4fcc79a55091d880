namespace WiringSystem.Model.Foundation
{
    /// <summary>
    /// Instruction whose category is InstallationInstruction.
    /// </summary>
    public class InstallationInstruction : Instruction
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InstallationInstruction"/> class.
        /// </summary>
        public InstallationInstruction()
        {
            Category = Categories.InstallationInstruction;
        }

        /// <summary>
        /// Initializes the specified ii.
        /// </summary>
        /// <param name="ii">The ii.</param>
        public InstallationInstruction(InstallationInstruction ii):base(ii)
        {
            // base(ii) copies the base fields; Category is set afterwards, so the copy stays an
            // installation instruction.
            Category = Categories.InstallationInstruction;
        }

        /// <summary>
        /// Copies this instance.
        /// </summary>
        /// <returns>BaseItem.</returns>
        public override BaseItem Copy()
        {
            // Always returns a new InstallationInstruction built by the copy constructor.
            var en = new InstallationInstruction(this);
            return en;
        }
    }
}
