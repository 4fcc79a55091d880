using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;

using NetDataPkg.NewLibData;

namespace NewLibrary.Helper
{
    /// <summary>
    ///     중복 확인을 관리하는 클래스입니다.
    /// </summary>
    /// <typeparam name="TKey">맵의 키 타입</typeparam>
    /// <typeparam name="TValue">맵의 값 타입</typeparam>
    public class UpdateFormDuplicateManager<TKey, TValue>
    {
        private const string PartNumberDuplicateMessage = "PartNumber 중복";
        private const string WireDuplicateMessage = "Material, Color, CSA 중복";

        /// <summary>
        /// Holds the values being edited; _currentWire is changed one field at a time by the
        /// CheckFor...Duplicate methods.
        /// </summary>
        private Dictionary<TKey, TValue> _map;
        private WireValue _currentWire;
        private Func<TValue, string> _partNumberSelector; // 파트 번호 선택 함수
        private bool _isPartNumberDuplicate; // 마지막 파트 번호 검사 결과
        private bool _isWireDuplicate; // 마지막 Wire 검사 결과

        /// <summary>
        /// The part's own values, which are never reported as duplicates of themselves.
        /// </summary>
        private string _originPN; // 파트 번호
        private WireValue _originWire; // 선 치수 정보
        private TextEdit _partNumberEdit; // 파트 번호 입력 필드
        private TextEdit _csaEdit; // CSA 입력 필드
        private TextEdit _colorEdit; // 색상 입력 필드
        private TextEdit _materialEdit; // 재질 입력 필드

        private SimpleButton _updateButton; // 업데이트 버튼

        private LabelControl _duplicateLabel; // 중복 여부를 표시할 레이블

        /// <summary>
        ///     생성자입니다.
        /// </summary>
        /// <param name="updateButton">업데이트 버튼</param>
        /// <param name="partNumberEdit">파트 번호 입력 필드</param>
        /// <param name="map">데이터 맵</param>
        /// <param name="partNumberSelector">파트 번호 선택 함수</param>
        public UpdateFormDuplicateManager(SimpleButton updateButton, TextEdit partNumberEdit, Dictionary<TKey, TValue> map, Func<TValue, string> partNumberSelector)
        {
            _updateButton = updateButton;
            _partNumberEdit = partNumberEdit;
            _map = map;
            _partNumberSelector = partNumberSelector;

            InitializeLabel();
        }


        private void InitializeLabel()
        {
            _duplicateLabel = new LabelControl
            {
                Name = "duplicateLabel",
                Text = "",
                ForeColor = Color.Red,
                Visible = false,
                AutoSizeMode = LabelAutoSizeMode.None,
                Size = new Size(200, 20)
            };

            _duplicateLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far; // 우측 정렬

            // The label is placed in the button's parent so it moves with the button on the same
            // form surface.
            _updateButton.Parent.Controls.Add(_duplicateLabel);

            UpdateLabelPosition();
            // The label follows the button's position, keeping it just to its left when the layout
            // changes.
            _updateButton.LocationChanged += (s, args) => UpdateLabelPosition();
        }


        /// <summary>
        ///     원본 값을 설정합니다.
        /// </summary>
        /// <param name="originPN">파트 번호</param>
        /// <param name="originCSA">CSA 값</param>
        /// <param name="originColor">색상 값</param>
        /// <param name="originMaterial">재질 값</param>
        public void SetOriginValue(string originPN, string originCSA = "", string originColor = "", string originMaterial = "" )
        {
            // Must run before any wire check, because the wire comparison reads _originWire and
            // _currentWire without null checks.
            _originPN = originPN;
            _originWire = new WireValue(originCSA, originColor, originMaterial);
            _currentWire = new WireValue(originCSA, originColor, originMaterial);
        }

        /// <summary>
        ///     Wire 정보의 TextEdit 컨트롤을 설정합니다.
        /// </summary>
        /// <param name="csaEdit">CSA 입력 필드</param>
        /// <param name="colorEdit">색상 입력 필드</param>
        /// <param name="materialEdit">재질 입력 필드</param>
        public void SetWireEdit( TextEdit csaEdit, TextEdit colorEdit, TextEdit materialEdit)
        {
            _csaEdit = csaEdit;
            _colorEdit = colorEdit;
            _materialEdit = materialEdit;
        }


        /// <summary>
        ///     새로운 PartNumber의 중복 여부를 확인합니다.
        /// </summary>
        /// <param name="newPartNumber">새로운 PartNumber</param>
        public void CheckForDuplicate(string newPartNumber)
        {
            // Keeping the original part number is never a duplicate, even though the part itself
            // is in the map.
            bool isDuplicate = newPartNumber != null && newPartNumber != _originPN && IsPartNumberDuplicate(newPartNumber);
            _isPartNumberDuplicate = isDuplicate;
            UpdateUI(isDuplicate, PartNumberDuplicateMessage, _partNumberEdit);
        }

        /// <summary>
        ///     Wire 정보의 중복 여부를 확인합니다.
        /// </summary>
        public void CheckForWireDuplicate()
        {
            bool isDuplicate = IsWireDuplicate();
            _isWireDuplicate = isDuplicate;
            UpdateUI(isDuplicate, WireDuplicateMessage, _csaEdit, _colorEdit, _materialEdit);
        }


        /// <summary>
        ///     CSA의 새로운 값에 대해 중복 여부를 확인합니다.
        /// </summary>
        /// <param name="newValue">새로운 CSA 값</param>
        public void CheckForCSADuplicate(string newValue)
        {
            // Only one field changes per call; the other two keep their last entered value, so the
            // check always uses the full current combination.
            _currentWire.CSA = newValue;
            CheckForWireDuplicate();
        }

        /// <summary>
        ///     Color의 새로운 값에 대해 중복 여부를 확인합니다.
        /// </summary>
        /// <param name="newValue">새로운 Color 값</param>
        public void CheckForColorDuplicate(string newValue)
        {
            _currentWire.Color = newValue;
            CheckForWireDuplicate();
        }

        /// <summary>
        ///     재질의 새로운 값에 대해 중복 여부를 확인합니다.
        /// </summary>
        /// <param name="newValue">새로운 재질 값</param>
        public void CheckForMaterialDuplicate(string newValue)
        {
            _currentWire.Material = newValue;
            CheckForWireDuplicate();
        }


        /// <summary>
        ///     PartNumber가 중복되는지 확인합니다.
        /// </summary>
        /// <param name="partNumber">확인할 PartNumber</param>
        /// <returns>중복 여부</returns>
        private bool IsPartNumberDuplicate(string partNumber)
        {
            return _map.Values.Any(value => _partNumberSelector(value) == partNumber);
        }

        /// <summary>
        ///     Wire 정보가 중복되는지 확인합니다.
        /// </summary>
        /// <returns>중복 여부</returns>
        private bool IsWireDuplicate()
        {
            // Only Wire entries are checked. CSA is compared as the string form of
            // CrossSectionArea, so formatting must match the text box exactly (for example "0.5"
            // and "0.50" differ).
            return _map.Values.OfType<Wire>().Any(wire =>
                wire.CrossSectionArea.ToString() == _currentWire.CSA &&
                ((Part)wire).Color.Abbreviation == _currentWire.Color &&
                wire.Material == _currentWire.Material &&
                !(_currentWire.CSA == _originWire.CSA && _currentWire.Color == _originWire.Color && _currentWire.Material == _originWire.Material));
        }

        /// <summary>
        ///     UI를 업데이트합니다.
        /// </summary>
        /// <param name="isDuplicate">중복 여부</param>
        /// <param name="duplicateMessage">중복 시 표시할 메시지</param>
        /// <param name="edits">업데이트할 입력 필드</param>
        private void UpdateUI(bool isDuplicate, string duplicateMessage, params TextEdit[] edits)
        {
            // The part number and wire checks share one label and button, so the button is only
            // re-enabled when neither check still finds a duplicate. isDuplicate is one of the two
            // stored flags (the caller has just set it), so the label shows this check's message
            // when it finds a duplicate and otherwise the other check's while that still finds one.
            foreach (var edit in edits)
            {
                edit.Properties.Appearance.ForeColor = isDuplicate ? Color.Red : Color.Black;
            }
            bool anyDuplicate = _isPartNumberDuplicate || _isWireDuplicate;
            _duplicateLabel.Text = isDuplicate ? duplicateMessage : _isPartNumberDuplicate ? PartNumberDuplicateMessage : _isWireDuplicate ? WireDuplicateMessage : "";
            _duplicateLabel.Visible = anyDuplicate;
            _updateButton.Enabled = !anyDuplicate;
        }

        private void UpdateLabelPosition()
        {
            // The label is 200 px wide, so X minus 210 leaves a 10 px gap before the button.
            _duplicateLabel.Location = new Point(
                _updateButton.Location.X - 210, // 버튼 왼쪽에 배치
                _updateButton.Location.Y + 2 // 버튼 중앙에 정렬
            );
        }

        /// <summary>
        ///     원래 상태로 되돌립니다.
        /// </summary>
        public void ResetToOriginalState()
        {
            // Only the part number field is set back to black; the wire fields keep their current
            // colour.
            _partNumberEdit.Properties.Appearance.ForeColor = Color.Black;
            _isPartNumberDuplicate = _isWireDuplicate = false;
            _duplicateLabel.Visible = false;
            _updateButton.Enabled = true;
        }

        /// <summary>
        ///     Wire 정보를 저장하는 내부 클래스입니다.
        /// </summary>
        public class WireValue
        {
            public string CSA { get; set; }
            public string Color { get; set; }
            public string Material { get; set; }

            /// <summary>
            ///     WireValue 클래스의 생성자입니다.
            /// </summary>
            /// <param name="csa">CSA 값</param>
            /// <param name="color">색상 값</param>
            /// <param name="material">재질 값</param>
            public WireValue(string csa, string color, string material)
            {
                CSA = csa;
                Color = color;
                Material = material;
            }
        }
    }
}
