/*
 * Restores a background-filled text figure from a MessagePack stream by reading its fields in a
 * fixed positional order into locals, then assigning them to properties. Two layouts are accepted:
 * an 18-item one without a font width ratio, and a longer one where the ratio comes just before
 * the background color. Colors arrive as ARGB integers, and dash and font styles arrive as enum
 * names that are parsed as text.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using Lemonade.Mathmatics;
using MsgPack;

namespace ZenbeNex
{
    public partial class BackFillTextFigure : IUnpackable
    {
        public void UnpackFromMessage(Unpacker unpacker)
        {
            bool isArray = unpacker.IsArrayHeader; // Key0
            unpacker.Read();

            string uname;
            unpacker.ReadString(out uname);
            string dashpattern;
            unpacker.ReadString(out dashpattern);
            int strokeColor;
            unpacker.ReadInt32(out strokeColor);
            string strokeDash;
            unpacker.ReadString(out strokeDash);
            double strokeThickin = 0;
            unpacker.ReadDouble(out strokeThickin);
            double rotateAngle = 0;
            unpacker.ReadDouble(out rotateAngle);
            MessagePackObject tag;
            unpacker.ReadObject(out tag);
            int category;
            unpacker.ReadInt32(out category);
            string dataId;
            unpacker.ReadString(out dataId);
            double x = 0;
            unpacker.ReadDouble(out x);
            double y = 0;
            unpacker.ReadDouble(out y);
            double height = 0;
            unpacker.ReadDouble(out height);
            string text;
            unpacker.ReadString(out text);
            int fillColor;
            unpacker.ReadInt32(out fillColor);
            string fontName;
            unpacker.ReadString(out fontName);
            string fontStyle;
            unpacker.ReadString(out fontStyle);
            // The ratio defaults to 1 so that the 18-item layout, which has no ratio field, still
            // gets a usable width ratio.
            double fontRatio = 1; int backgroundColor;
            // With 18 items the next value is the background color; otherwise the ratio comes
            // first, so the read order must match the item count.
            if (unpacker.ItemsCount == 18)
                unpacker.ReadInt32(out backgroundColor);
            else
            {
                unpacker.ReadDouble(out fontRatio);
                unpacker.ReadInt32(out backgroundColor);
            }
            UniqueName = uname;
            DashPatternName = dashpattern;
            // FromArgb treats the 32-bit value as alpha, red, green, blue, so -1 (0xFFFFFFFF)
            // becomes opaque white.
            StrokeColor = Color.FromArgb(strokeColor);
            // Enum.Parse matches the stored name case-sensitively and throws if it is not a
            // DashStyle member, stopping the unpack before any later property is set.
            StrokeDashStyle = (DashStyle)Enum.Parse(typeof(DashStyle), strokeDash);
            StrokeThickness = (float)strokeThickin;
            RotationAngle = rotateAngle;
            Tag = tag;
            Category = category;
            DataId = dataId;
            X = x;
            Y = y;
            Height = height;
            Text = text;
            FillColor = Color.FromArgb(fillColor);
            FontFamilyName = fontName;
            FontStyle = (FontStyle)Enum.Parse(typeof(FontStyle), fontStyle);
            FontWidthRatio = (float)fontRatio;
            BackgroundColor = Color.FromArgb(backgroundColor);
            
        }

    }
}
