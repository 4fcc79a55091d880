/*
 * Describes a drawing sheet: unit, size label, section frame layout and start labels, width and
 * height, grid steps, canvas color key and template reference. The default constructor gives a new
 * Id and a fixed set of defaults. The copy constructor chains to it and then overwrites every
 * field, Id included, so a copy shares its source's identity. Each property wraps its field
 * directly and carries a MessagePack member number. Equals compares every setting except Id and
 * CanvasColorKey, and compares the double values within a tolerance.
 */
using MongoRepository;
using System;
using System.Xml.Serialization;
using MsgPack.Serialization;

namespace CircuitDesignPackage.Document
{
    public class CircuitSheet : ICircuitEntity, IEntity
    {
        #region Field

        private string _id;

        private string _unit;

        private string _sizeChar;

        private string _horiStartChar;

        private string _vertStartChar;

        private int _horiSectionNums;

        private int _vertSectionNums;

        private double _width;

        private double _height;

        private double _gridStepX;

        private double _gridStepY;

        private double _sectionFrameThickness;

        private bool _horizontalLong;

        private bool _showSectionFrameSeparatorLine;

        private string _canvasColorKey;

        private string _templateId;

        private int _templateRevision;
        #endregion

        #region Constructor

        public CircuitSheet()
        {
            // Every new sheet gets its own generated Id. The copy constructor replaces it with the
            // source's Id.
            this.Id = Generator.NewId();

            this.GridStepX = -1;

            this.GridStepY = -1;

            this.Unit = "mm";

            this.SizeChar = "A3";

            this.HoriStartChar = "1";

            this.VertStartChar = "A3";

            this.Width = 297;

            this.Height = 420;

            this.SectionFrameThickness = 10;

            this.HoriSectionNums = 8;

            this.VertSectionNums = 6;

            this.HorizontalLong = true;

            this.ShowSectionFrameSeparatorLine = true;
            
            this.CanvasColorKey = "Default";

            this.TemplateId = string.Empty;

            this.TemplateRevision = 0;
        }

        /// <summary>
        /// Chaining to the default constructor generates an Id, which is discarded: every field it
        /// set is overwritten below. A null cs throws NullReferenceException on the first read.
        /// </summary>
        public CircuitSheet(CircuitSheet cs)
            : this()
        {
            this.Id = cs.Id;
            this.Unit = cs.Unit;
            this.SizeChar = cs.SizeChar;

            this.HoriStartChar = cs.HoriStartChar;
            this.VertStartChar = cs.VertStartChar;
            this.HoriSectionNums = cs.HoriSectionNums;
            this.VertSectionNums = cs.VertSectionNums;
            this.Width = cs.Width;
            this.Height = cs.Height;
            this.GridStepX = cs.GridStepX;
            this.GridStepY = cs.GridStepY;
            this.SectionFrameThickness = cs.SectionFrameThickness;

            this.HorizontalLong = cs.HorizontalLong;
            this.ShowSectionFrameSeparatorLine = cs.ShowSectionFrameSeparatorLine;
            this.CanvasColorKey = cs.CanvasColorKey;

            this.TemplateId = cs.TemplateId;
            this.TemplateRevision = cs.TemplateRevision;
        }

        #endregion

        #region Property
        #region Common Property
        /// <summary>
        /// These numbers fix each member's key in the MessagePack form. Changing or reusing one
        /// changes how serialized sheets read back.
        /// </summary>
        [MessagePackMember(1)]
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [MessagePackMember(2)]
        public string Unit
        {
            get { return _unit; }
            set { _unit = value; }
        }

        [MessagePackMember(3)]
        public string SizeChar
        {
            get { return _sizeChar; }
            set { _sizeChar = value; }
        }

        [MessagePackMember(4)]
        public string HoriStartChar
        {
            get { return _horiStartChar; }
            set { _horiStartChar = value; }
        }

        [MessagePackMember(5)]
        public string VertStartChar
        {
            get { return _vertStartChar; }
            set { _vertStartChar = value; }
        }

        [MessagePackMember(6)]
        public int HoriSectionNums
        {
            get { return _horiSectionNums; }
            set { _horiSectionNums = value; }
        }

        [MessagePackMember(7)]
        public int VertSectionNums
        {
            get { return _vertSectionNums; }
            set { _vertSectionNums = value; }
        }

        [MessagePackMember(8)]
        public double Width
        {
            get { return _width; }
            set { _width = value; }
        }

        [MessagePackMember(9)]
        public double Height
        {
            get { return _height; }
            set { _height = value; }
        }

        [MessagePackMember(10)]
        public double GridStepX
        {
            get { return _gridStepX; }
            set { _gridStepX = value; }
        }

        [MessagePackMember(11)]
        public double GridStepY
        {
            get { return _gridStepY; }
            set { _gridStepY = value; }
        }

        [MessagePackMember(12)]
        public double SectionFrameThickness
        {
            get { return _sectionFrameThickness; }
            set { _sectionFrameThickness = value; }
        }

        [MessagePackMember(13)]
        public bool HorizontalLong
        {
            get { return _horizontalLong; }
            set { _horizontalLong = value; }
        }

        [MessagePackMember(14)]
        public bool ShowSectionFrameSeparatorLine
        {
            get { return _showSectionFrameSeparatorLine; }
            set { _showSectionFrameSeparatorLine = value; }
        }

        [MessagePackMember(15)]
        public string CanvasColorKey
        {
            get { return _canvasColorKey; }
            set { _canvasColorKey = value; }
        }

        [MessagePackMember(16)]
        public string TemplateId
        {
            get { return _templateId; }
            set { _templateId = value; }
        }

        [MessagePackMember(17)]
        public int TemplateRevision
        {
            get { return _templateRevision; }
            set { _templateRevision = value; }
        }
        #endregion
        #endregion
        public override bool Equals(object obj)
        {
            var circuitSheet = obj as CircuitSheet;
            // A null argument, or an object that is not a CircuitSheet, gives false.
            if (circuitSheet == null)
                return false;
            // Unit and the three label strings call Equals on this instance. A null here throws
            // NullReferenceException, while a null on the other sheet just gives false.
            if (!this.Unit.Equals(circuitSheet.Unit))
                return false;
            if (!this.SizeChar.Equals(circuitSheet.SizeChar))
                return false;
            if (!this.HoriStartChar.Equals(circuitSheet.HoriStartChar))
                return false;
            if (!this.VertStartChar.Equals(circuitSheet.VertStartChar))
                return false;
            if (this.HoriSectionNums != circuitSheet.HoriSectionNums)
                return false;
            if (this.VertSectionNums != circuitSheet.VertSectionNums)
                return false;
            // Doubles count as equal when they differ by less than 0.001. Width 297.0 against
            // 297.0005 differs by 0.0005 and passes; 297.0 against 297.002 differs by 0.002, which
            // is not below epsilon, so the sheets are unequal.
            var epsilon = 0.001;
            if (System.Math.Abs(this.GridStepX - circuitSheet.GridStepX) >= epsilon)
                return false;
            if (System.Math.Abs(this.GridStepY - circuitSheet.GridStepY) >= epsilon)
                return false;
            if (System.Math.Abs(this.Width - circuitSheet.Width) >= epsilon)
                return false;
            if (System.Math.Abs(this.Height - circuitSheet.Height) >= epsilon)
                return false;
            if (System.Math.Abs(this.SectionFrameThickness - circuitSheet.SectionFrameThickness) >= epsilon)
                return false;

            if (this.HorizontalLong != circuitSheet.HorizontalLong)
                return false;
            if (this.ShowSectionFrameSeparatorLine != circuitSheet.ShowSectionFrameSeparatorLine)
                return false;
            // TemplateId uses the == operator, so two null ids match here, unlike the strings
            // compared above.
            if (this.TemplateId != circuitSheet.TemplateId)
                return false;
            if (this.TemplateRevision != circuitSheet.TemplateRevision)
                return false;
            return true;
        }

        public override int GetHashCode()
        {
            // Only members that Equals compares exactly are hashed; sizes use a tolerance and are left out.
            unchecked
            {
                // Folds each member in as hash * 31 + value. It is unchecked, so overflow wraps
                // instead of throwing, and null strings count as 0.
                int hash = 17;
                hash = hash * 31 + (this.Unit == null ? 0 : this.Unit.GetHashCode());
                hash = hash * 31 + (this.SizeChar == null ? 0 : this.SizeChar.GetHashCode());
                hash = hash * 31 + (this.HoriStartChar == null ? 0 : this.HoriStartChar.GetHashCode());
                hash = hash * 31 + (this.VertStartChar == null ? 0 : this.VertStartChar.GetHashCode());
                // Ints go in unchanged: with a running hash h, HoriSectionNums 8 gives h * 31 + 8.
                // Bools go in as 1 or 0.
                hash = hash * 31 + this.HoriSectionNums;
                hash = hash * 31 + this.VertSectionNums;
                hash = hash * 31 + (this.HorizontalLong ? 1 : 0);
                hash = hash * 31 + (this.ShowSectionFrameSeparatorLine ? 1 : 0);
                hash = hash * 31 + (this.TemplateId == null ? 0 : this.TemplateId.GetHashCode());
                hash = hash * 31 + this.TemplateRevision;
                return hash;
            }
        }
    }
}
