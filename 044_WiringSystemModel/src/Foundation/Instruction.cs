using System;

namespace WiringSystem.Model.Foundation
{
    /// <summary>
    /// 指示(Instruction)
    /// </summary>
    public abstract class Instruction : BaseItem 
    {
        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>The type.</value>
        public string Type { get; set; }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        public string Value { get; set; }



        /// <summary>
        /// Initializes a new instance of the <see cref="Instruction"/> class.
        /// </summary>
        protected Instruction()
        {
            // Type and Value start empty rather than null. Category is left to each subclass,
            // which sets it in its own constructor.
            Type = "";
            Value = "";
        }

        /// <summary>
        /// Initializes the specified ins.
        /// </summary>
        /// <param name="ins">The ins.</param>
        protected Instruction(Instruction ins)
        {
            // Base fields are copied first. Each subclass sets its Category after this constructor
            // returns, overriding the copied one.
            ModelCopyHelper.SetBaseProperty(ins, this);
            Type = ins.Type;
            Value = ins.Value;
        }
    }

    /// <summary>
    /// 加工指示
    /// </summary>
    /// <seealso cref="WiringSystem.Model.Foundation.Instruction" />
    public class ProcessingInstruction : Instruction
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProcessingInstruction"/> class.
        /// </summary>
        public ProcessingInstruction()
        {
            // Marks this as a processing instruction; the copy constructor sets the same category.
            Category = Categories.ProcessingInstruction;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProcessingInstruction"/> class.
        /// </summary>
        /// <param name="pi">The pi.</param>
        public ProcessingInstruction(ProcessingInstruction pi) : base(pi)
        {
            Category = Categories.ProcessingInstruction;
        }
    }
}
