/*
 * Wraps writes into an in-memory stream so that a write error becomes a report instead of an
 * exception. WriteStream catches any exception from Stream.Write and writes the message, then the
 * "done with problem" menu string, to the app's output. It returns false so the caller can stop.
 */
using CircuitDesignPackage.Document;
using LocalizationPackage;
using System;
using System.IO;

namespace ProjectSystem
{
    internal class CircuitIO
    {
        public const int KiloByte = 1024;
        /// <summary>
        /// Five KiloByte units, so 5 × 1024 = 5120 bytes.
        /// </summary>
        public const int BuffSize = 5120;

        private readonly AboveApp _app;
        private readonly ICircuitDesign _design;

        public CircuitIO(AboveApp app, ICircuitDesign design)
        {
            _app = app;
            _design = design;
        }

        public bool SaveZippedDiagram(ref byte[] bytes, bool skipMessage)
        {
            return true;
        }

        /// <summary>
        /// Writes count bytes of buffer, starting at offset, into stream. The buffer is passed by
        /// ref but is never reassigned here.
        /// </summary>
        private bool WriteStream(MemoryStream stream, ref byte[] buffer, int offset, int count)
        {
            string errMsg = string.Empty;

            try
            {
                stream.Write(buffer, offset, count);
            }
            catch (ArgumentNullException e)
            {
                errMsg = e.Message;
            }
            catch (NotSupportedException e)
            {
                errMsg = e.Message;
            }
            catch (ArgumentOutOfRangeException e)
            {
                errMsg = e.Message;
            }
            catch (IOException e)
            {
                errMsg = e.Message;
            }
            catch (ObjectDisposedException e)
            {
                errMsg = e.Message;
            }
            catch (Exception e)
            {
                errMsg = e.Message;
            }


            // Every catch branch only records the message, so the report happens once, here. It
            // writes two output lines, then returns false so the caller can stop.
            if (!string.IsNullOrEmpty(errMsg))
            {
                _app.AppendOutputTxt("[Error : " + errMsg + "]");
                _app.AppendOutputTxt(MenuStrings.DoneWithProblem);

                return false;
            }

            return true;
        }
    }
}
