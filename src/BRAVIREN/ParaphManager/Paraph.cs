/*
 * Holds one layer of marks with its id, user, date and description and turns the marks to and from
 * bytes. GetBytes writes the count, then each mark as a one-byte kind tag followed by the mark's
 * own Write. SetBytes reads that layout back into a fresh list, so both sides must share the tag
 * order. Draw paints the marks in list order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace BRAVIREN.ParaphManager
{
    /// <summary>One layer of marks, saved as: count, then per mark a kind tag and its properties.</summary>
    public class Paraph
    {
        private static readonly Type[] Kinds = { typeof(Line), typeof(Box), typeof(Circle), typeof(Sign), typeof(ImageBox), typeof(TypedText) };

        internal readonly List<Mark> Marks = new List<Mark>();

        public Paraph(int id, int userId, DateTime date, string description)
        {
            Id = id;
            UserId = userId;
            Date = date;
            Description = description;
        }

        public int Id { get; }
        public int UserId { get; }
        public DateTime Date { get; }
        public string Description { get; }

        public void SetBytes(byte[] bytes)
        {
            Marks.Clear();
            if (bytes == null || bytes.Length == 0)
                return;
            using (var r = new BinaryReader(new MemoryStream(bytes)))
                for (int i = r.ReadInt32(); i > 0; i--)
                {
                    // The true argument lets Activator use a non-public parameterless constructor.
                    // Each Read must consume exactly what its Write wrote, or the next tag is read
                    // from the wrong place.
                    var mark = (Mark)Activator.CreateInstance(Kinds[r.ReadByte()], true);
                    mark.Read(r);
                    Marks.Add(mark);
                }
        }

        public byte[] GetBytes()
        {
            using (var ms = new MemoryStream())
            {
                var w = new BinaryWriter(ms);
                w.Write(Marks.Count);
                foreach (var mark in Marks)
                {
                    w.Write((byte)Array.IndexOf(Kinds, mark.GetType()));
                    mark.Write(w);
                }
                // Flush pushes anything the writer holds into the stream before ToArray copies it.
                w.Flush();
                return ms.ToArray();
            }
        }

        internal void Draw(Graphics g) => Marks.ForEach(m => m.Draw(g));
    }
}
