using System;
using WiringSystem.Presentor.Management;


/* 사용법.
    OptData.Id까지 사용자가 까먹고 입력하지 않으면 guid가 계산되며, Parent 요소를 넣어 Tree 구조를 형상화 시킬 수 있다.*/
namespace WiringSystem.Presentor.Helper
{
    public class OptData
    {
        public string Id;

        public string Option;

        public string ParentId;
        public bool Or;
        public int Level;

        public OptData()
        {
            Id = Guid.NewGuid().ToString();
            ParentId = "";
            Option = "";
            Or = true;
        }
    }
}
