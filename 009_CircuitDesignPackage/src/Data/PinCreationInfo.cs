/*
 * Holds the inputs for creating one pin: its id, the schematic, connectivity and entity objects it
 * belongs to, its position and attach direction, and a not-connected flag. Each property is a
 * plain get/set over its own field with no checks, so whoever builds one must fill in what pin
 * creation needs.
 */
using ZenbeNex;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity;

using Lemonade.Mathmatics;

namespace CircuitDesignPackage.Data
{
    public class PinCreationInfo
    {
        /// <summary>
        /// A new instance marks the pin as connected, and every other property stays at its type
        /// default until a caller sets it.
        /// </summary>
        public PinCreationInfo()
        {
            NotConnected = false;
        }

        #region Id
        private string _id;
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }
        #endregion Id

        #region ParentSchm
        private SchmConn _parentSchm;
        public SchmConn ParentSchm
        {
            get { return _parentSchm; }
            set { _parentSchm = value; }
        }
        #endregion

        #region ParentCvty
        private EntityConn _parentCvty;
        public EntityConn ParentCvty
        {
            get { return _parentCvty; }
            set { _parentCvty = value; }
        }
        #endregion

        #region ParentEnty
        private EntityPack _parentEnty;
        public EntityPack ParentEnty
        {
            get { return _parentEnty; }
            set { _parentEnty = value; }
        }
        #endregion

        #region Loction
        private PointD _location;
        public PointD Location
        {
            get { return _location; }
            set { _location = value; }
        }
        #endregion Loction

        #region AttachDir
        private Direction _attachDir;
        public Direction AttachDir
        {
            get { return _attachDir; }
            set { _attachDir = value; }
        }
        #endregion AttachDir

        #region NotConnected
        /// <summary>
        /// Only this flag gets an explicit starting value in the constructor.
        /// </summary>
        private bool _notConnected;
        public bool NotConnected
        {
            get { return _notConnected; }
            set { _notConnected = value; }
        }
        #endregion NotConnected
    }
}
