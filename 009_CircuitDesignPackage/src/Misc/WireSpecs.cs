/*
 * Declares two string-only holder classes. WireSpec carries an Id, a Material, a CSA and a Color.
 * WireSpecs carries an Id, a csa, a wirespec and a wirusual value. Both constructors start every
 * property as an empty string rather than null, so readers can use the values without a null check
 * until a caller assigns null.
 */
namespace CircuitDesignPackage.Misc
{
    public class WireSpec
    {
        private string _id;
        private string _mat;
        private string _csa;
        private string _color;

        /// <summary>
        /// Every property is set through its setter to string.Empty, so a new spec compares equal,
        /// field by field, to any other blank spec.
        /// </summary>
        public WireSpec()
        {
            Id = string.Empty;
            Material = string.Empty;
            CSA = string.Empty;
            Color = string.Empty;
        }

        public string Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        public string Material
        {
            get
            {
                return _mat;
            }
            set
            {
                _mat = value;
            }
        }

        public string CSA
        {
            get
            {
                return _csa;
            }
            set
            {
                _csa = value;
            }
        }

        public string Color
        {
            get
            {
                return _color;
            }
            set
            {
                _color = value;
            }
        }
    }

    /// <summary>
    /// Keeps its own four strings, and nothing in it refers to a WireSpec instance or reads one.
    /// </summary>
    public class WireSpecs
    {
        private string _id;
        private string _csa;
        private string _wirespec;
        private string _wirusual;

        /// <summary>
        /// The constructor assigns through the lower-case properties, which write the same private
        /// fields, leaving all four as empty strings.
        /// </summary>
        public WireSpecs()
        {
            Id = string.Empty;
            csa = string.Empty;
            wirespec = string.Empty;
            wirusual = string.Empty;
        }

        public string Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        public string csa
        {
            get
            {
                return _csa;
            }
            set
            {
                _csa = value;
            }
        }

        public string wirespec
        {
            get
            {
                return _wirespec;
            }
            set
            {
                _wirespec = value;
            }
        }

        public string wirusual
        {
            get
            {
                return _wirusual;
            }
            set
            {
                _wirusual = value;
            }
        }
    }
}
