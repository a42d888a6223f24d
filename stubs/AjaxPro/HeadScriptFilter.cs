// Part of the AjaxPro stand-in: a response filter that writes the proxy script tags before the first </head>.
// Responses without </head> (text answers to the pages' own AJAX posts) pass unchanged.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace AjaxPro
{
    internal class HeadScriptFilter : Stream
    {
        private static readonly byte[] HeadEnd = Encoding.ASCII.GetBytes("</head>");
        private readonly Stream inner;
        private readonly List<Type> types;
        private MemoryStream pending = new MemoryStream();

        public HeadScriptFilter(Stream inner, List<Type> types)
        {
            this.inner = inner;
            this.types = types;
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            if (pending == null)
            {
                inner.Write(buffer, offset, count);
                return;
            }
            pending.Write(buffer, offset, count);
            byte[] data = pending.ToArray();
            int at = IndexOfHeadEnd(data);
            if (at >= 0)
            {
                byte[] tags = Encoding.UTF8.GetBytes(Utility.ScriptTags(types));
                inner.Write(data, 0, at);
                inner.Write(tags, 0, tags.Length);
                inner.Write(data, at, data.Length - at);
                pending = null;
            }
            else if (data.Length >= HeadEnd.Length)
            {
                // keep the tail that may be the start of a </head> split between two writes
                int keep = HeadEnd.Length - 1;
                inner.Write(data, 0, data.Length - keep);
                pending = new MemoryStream();
                pending.Write(data, data.Length - keep, keep);
            }
        }

        private static int IndexOfHeadEnd(byte[] data)
        {
            for (int i = 0; i + HeadEnd.Length <= data.Length; i++)
            {
                int j = 0;
                while (j < HeadEnd.Length && (data[i + j] | 0x20) == (HeadEnd[j] | 0x20))
                {
                    j++;
                }
                if (j == HeadEnd.Length)
                {
                    return i;
                }
            }
            return -1;
        }

        public override void Flush()
        {
            if (pending != null && pending.Length > 0)
            {
                inner.Write(pending.ToArray(), 0, (int)pending.Length);
                pending = new MemoryStream();
            }
            inner.Flush();
        }

        public override void Close()
        {
            Flush();
            inner.Close();
        }

        public override bool CanRead { get { return false; } }
        public override bool CanSeek { get { return false; } }
        public override bool CanWrite { get { return true; } }
        public override long Length { get { throw new NotSupportedException(); } }
        public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public override int Read(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
        public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
        public override void SetLength(long value) { throw new NotSupportedException(); }
    }
}
