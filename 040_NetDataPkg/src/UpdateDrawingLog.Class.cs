/*
 * Drawing-specific UpdateLog subtype with no fields of its own; both constructors pass straight
 * through to UpdateLog.
 */
using MongoRepository;

namespace NetDataPkg
{
    public class UpdateDrawingLog : UpdateLog
    {
        public UpdateDrawingLog()
            : base()
        {

        }

        public UpdateDrawingLog(string id, string time, int table, int number)
            : base(id, time, table, number)
        {

        }
    }
}
