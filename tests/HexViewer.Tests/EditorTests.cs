using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using static HexViewer.Tests.TestSupport;

namespace HexViewer.Tests
{
    public class EditorTests
    {
        /// <summary>
        /// Each journal entry as "Action start-end: values".
        /// </summary>
        static string[] Journal(Editor editor)
        {
            return ((IEnumerable)Field<object>(editor, "Journal")).Cast<object>()
                .Select(item => Field<object>(item, "Action") + " " + Field<long>(item, "startAddress") + "-" + Field<long>(item, "endAddress")
                    + ": " + string.Join(" ", Field<List<byte>>(item, "values")))
                .ToArray();
        }

        [Fact]
        public void EditsMergeIntoTheBlockTheyTouch()
        {
            var editor = new Editor();
            editor.EditByte(new byte[] { 1 }, 10);
            // Right after the block, then over its first byte: both go into the same entry.
            editor.EditByte(new byte[] { 2, 3 }, 11);
            editor.EditByte(new byte[] { 9 }, 10);
            // Below the block's start: a new entry.
            editor.EditByte(new byte[] { 7 }, 9);
            // An insert next to an edit does not merge into it.
            editor.InsertByte(5, 10);
            Assert.Equal(new[] { "Edit 10-12: 9 2 3", "Edit 9-9: 7", "Insert 10-10: 5" }, Journal(editor));
        }

        [Fact]
        public void InsertsKeepTheirOrderAndStartANewEntryBelowTheBlock()
        {
            var editor = new Editor();
            editor.InsertByte(1, 20);
            editor.InsertByte(new byte[] { 2, 3 }, 21);
            editor.InsertByte(0, 20);
            editor.InsertByte(9, 19);
            Assert.Equal(new[] { "Insert 20-23: 0 1 2 3", "Insert 19-19: 9" }, Journal(editor));
        }
    }
}
