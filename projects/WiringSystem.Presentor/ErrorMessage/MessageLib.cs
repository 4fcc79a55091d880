// Written from its callers because no file of the tree held it: the numbered error messages that
// HarnessAppSettings.ErrorMessageLib gives out. Callers ask ErrorMessageLib.MFG.Message(code) and
// show its Content under its Section as the caption (PartLibHelper, PartNumberDrawingBuilder,
// FrmPnSelect, pnlProject, pnlConfigRevision, Insert_GeneralJoint_CircuitName, ...). The texts are
// not in the tree: MessageLib reads them from ErrorMessage.xml beside the program, laid out as
//   <Messages><Section name="MFG"><Message code="204">text</Message>...</Section>...</Messages>
// A code the file doesn't hold (or a missing file) gives a message that names the code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace ErrorMessage
{
    /// <summary>
    /// One numbered message: Section is the caption callers show, Content the text.
    /// </summary>
    public class Message
    {
        public Message(int code, string section, string content)
        {
            Code = code;
            Section = section;
            Content = content;
        }

        public int Code { get; private set; }
        public string Section { get; private set; }
        public string Content { get; private set; }

        public override string ToString()
        {
            return Section + " [" + Code + "] " + Content;
        }
    }

    /// <summary>
    /// The messages of one section, by code.
    /// </summary>
    public class MessageSection
    {
        private readonly Dictionary<int, string> m_texts = new Dictionary<int, string>();

        public MessageSection(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public void Add(int code, string text)
        {
            m_texts[code] = text;
        }

        public bool Contains(int code)
        {
            return m_texts.ContainsKey(code);
        }

        public Message Message(int code)
        {
            string text;
            if (!m_texts.TryGetValue(code, out text))
                text = "Error code " + code + " (no text for it in " + MessageLib.FileName + ").";
            return new Message(code, Name, text);
        }
    }

    /// <summary>
    /// All sections of the message file. MFG is the section the harness (manufacturing) screens use.
    /// </summary>
    public class MessageLib
    {
        public const string FileName = "ErrorMessage.xml";
        private readonly Dictionary<string, MessageSection> m_sections = new Dictionary<string, MessageSection>(StringComparer.OrdinalIgnoreCase);

        public MessageLib() : this(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FileName))
        {
        }

        public MessageLib(string path)
        {
            if (File.Exists(path)) Load(XDocument.Load(path));
        }

        public MessageSection MFG
        {
            get { return Section("MFG"); }
        }

        /// <summary>
        /// The section of that name; an unknown name gives an empty section.
        /// </summary>
        public MessageSection Section(string name)
        {
            MessageSection section;
            if (!m_sections.TryGetValue(name, out section))
            {
                section = new MessageSection(name);
                m_sections.Add(name, section);
            }
            return section;
        }

        private void Load(XDocument document)
        {
            foreach (XElement sectionElement in document.Root.Elements("Section"))
            {
                MessageSection section = Section((string)sectionElement.Attribute("name") ?? "");
                foreach (XElement messageElement in sectionElement.Elements("Message"))
                {
                    int code;
                    if (int.TryParse((string)messageElement.Attribute("code"), out code))
                        section.Add(code, messageElement.Value.Trim());
                }
            }
        }
    }
}
