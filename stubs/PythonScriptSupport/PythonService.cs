// Stand-in for the PythonScriptSupport library (not the real library; no file of the tree holds it):
// the script console of the design program. PackageEditor and CircuitEditorApp create the service,
// put its Control on the script tab and hand the application core to the scripts as "_app"
// (SetVariable); ScriptMenuAdder runs a script file through the console with "runfile <path>", and
// the tab's clear button sends "cls". Scripts run on IronPython (the served package).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using IronPython.Hosting;
using Microsoft.Scripting.Hosting;

namespace PythonScriptSupport
{
    /// <summary>A console that takes commands as if the user had typed them.</summary>
    public interface IConsoleTextBox
    {
        void EnterCommand(string command);
    }

    /// <summary>Runs Python code for the program, with a console control to type it in.</summary>
    public class PythonService
    {
        private readonly Dictionary<string, object> _variables = new Dictionary<string, object>();
        private readonly PythonConsoleTextBox _console;
        private ScriptEngine _engine;
        private ScriptScope _scope;

        public PythonService()
        {
            _console = new PythonConsoleTextBox(this) { Dock = DockStyle.Fill };
        }

        /// <summary>The console control (an IConsoleTextBox).</summary>
        public Control Control { get { return _console; } }

        /// <summary>Makes a value known to the scripts under a name.</summary>
        public void SetVariable(string name, object value)
        {
            _variables[name] = value;
            if (_scope != null) _scope.SetVariable(name, value);
        }

        /// <summary>Runs Python code; what the code prints and any error go to the console.</summary>
        public void Execute(string code)
        {
            try
            {
                EnsureEngine();
                var source = _engine.CreateScriptSourceFromString(code, Microsoft.Scripting.SourceCodeKind.InteractiveCode);
                object result = source.Execute(_scope);
                if (result != null) _console.WriteOutput(_engine.Operations.Format(result) + Environment.NewLine);
            }
            catch (Exception ex)
            {
                _console.WriteOutput(ErrorText(ex));
            }
        }

        /// <summary>Runs a Python file in the console's scope.</summary>
        public void RunFile(string path)
        {
            try
            {
                EnsureEngine();
                _engine.CreateScriptSourceFromFile(path).Execute(_scope);
            }
            catch (Exception ex)
            {
                _console.WriteOutput(ErrorText(ex));
            }
        }

        private string ErrorText(Exception ex)
        {
            string text = _engine != null ? _engine.GetService<ExceptionOperations>().FormatException(ex) : ex.Message;
            return text.EndsWith(Environment.NewLine) ? text : text + Environment.NewLine;
        }

        private void EnsureEngine()
        {
            if (_engine != null) return;
            _engine = Python.CreateEngine();
            var output = new ConsoleWriter(_console);
            _engine.Runtime.IO.SetOutput(new TextWriterStream(output), output);
            _engine.Runtime.IO.SetErrorOutput(new TextWriterStream(output), output);
            _scope = _engine.CreateScope();
            foreach (var pair in _variables) _scope.SetVariable(pair.Key, pair.Value);
        }

        /// <summary>Writes the scripts' output into the console.</summary>
        private sealed class ConsoleWriter : TextWriter
        {
            private readonly PythonConsoleTextBox _box;
            public ConsoleWriter(PythonConsoleTextBox box) { _box = box; }
            public override Encoding Encoding { get { return Encoding.UTF8; } }
            public override void Write(char value) { _box.WriteOutput(value.ToString()); }
            public override void Write(string value) { _box.WriteOutput(value); }
        }

        /// <summary>A write-only stream that decodes UTF-8 bytes into a text writer.</summary>
        private sealed class TextWriterStream : Stream
        {
            private readonly TextWriter _writer;
            private readonly Decoder _decoder = Encoding.UTF8.GetDecoder();
            public TextWriterStream(TextWriter writer) { _writer = writer; }
            public override bool CanRead { get { return false; } }
            public override bool CanSeek { get { return false; } }
            public override bool CanWrite { get { return true; } }
            public override long Length { get { throw new NotSupportedException(); } }
            public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
            public override void Flush() { }
            public override int Read(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
            public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
            public override void SetLength(long value) { throw new NotSupportedException(); }
            public override void Write(byte[] buffer, int offset, int count)
            {
                var chars = new char[_decoder.GetCharCount(buffer, offset, count)];
                _decoder.GetChars(buffer, offset, count, chars, 0);
                _writer.Write(new string(chars));
            }
        }
    }

    /// <summary>
    /// The console: a text box that shows a prompt and runs the line typed after it on Enter. Besides
    /// Python it knows two commands: "cls" clears it and "runfile PATH" runs a script file.
    /// </summary>
    internal class PythonConsoleTextBox : TextBox, IConsoleTextBox
    {
        private const string Prompt = ">>> ";
        private readonly PythonService _service;
        private int _inputStart;

        public PythonConsoleTextBox(PythonService service)
        {
            _service = service;
            Multiline = true;
            ScrollBars = ScrollBars.Both;
            WordWrap = false;
            AcceptsReturn = true;
            AcceptsTab = true;
            Font = new Font(FontFamily.GenericMonospace, 9f);
            ShowPrompt();
        }

        public void EnterCommand(string command)
        {
            Text = Text.Substring(0, _inputStart) + command;
            Run(command);
        }

        internal void WriteOutput(string text)
        {
            if (string.IsNullOrEmpty(text)) return;
            AppendText(text.Replace("\r\n", "\n").Replace("\n", Environment.NewLine));
            _inputStart = TextLength;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                Run(Text.Substring(Math.Min(_inputStart, TextLength)));
                return;
            }
            if ((e.KeyCode == Keys.Back && SelectionStart <= _inputStart) || SelectionStart < _inputStart)
            {
                if (e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete) e.SuppressKeyPress = true;
            }
            base.OnKeyDown(e);
        }

        private void Run(string command)
        {
            AppendText(Environment.NewLine);
            _inputStart = TextLength;
            string line = command.Trim();
            if (line == "cls")
            {
                Clear();
                _inputStart = 0;
            }
            else if (line.StartsWith("runfile "))
            {
                _service.RunFile(line.Substring("runfile ".Length).Trim());
            }
            else if (line.Length > 0)
            {
                _service.Execute(command);
            }
            ShowPrompt();
        }

        private void ShowPrompt()
        {
            AppendText(Prompt);
            _inputStart = TextLength;
            SelectionStart = _inputStart;
        }
    }
}
