/*
 * Declares a drawing document type that adds nothing to SzDoc except a parameterless constructor.
 */
using MongoDB.Bson.Serialization.Attributes;
using MongoDB.Bson;

namespace NetDataPkg
{
    public class SzDrawingDoc:SzDoc
    {
        public SzDrawingDoc()
        {
        }
    }
}
