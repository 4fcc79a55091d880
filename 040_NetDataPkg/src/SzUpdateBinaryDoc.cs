/*
 * Carries an id, a table type number and byte content; SzDoc.Update copies its Id and Content into
 * a document.
 */
namespace NetDataPkg
{
    //다른 SzDoc단위 클래스들보다 좀 가벼운 클래스
    public class SzUpdateBinaryDoc
    {
        /// <summary>
        /// Leaves every property at its default: null strings and array, and table type 0.
        /// </summary>
        public SzUpdateBinaryDoc()
        { }

        public SzUpdateBinaryDoc(string id, int tableType, byte[] content)
        {
            this.Id = id;
            this.TableType = tableType;
            this.Content = content;
        }

        public string Id { get; set; }
        public int TableType { get; set; }
        public byte[] Content { get; set; }
    }
}
