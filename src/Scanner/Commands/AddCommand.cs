/*
 * An undoable insertion of one item into a list at a fixed index. Redo inserts the item there and
 * Undo removes whatever sits at that index, so Undo and Redo must alternate on a list that is
 * otherwise unchanged.
 */
using System.Collections;

namespace SelvaRa.Scanner.Commands
{
    /// <summary>
    /// Base class for undoable commands.
    /// </summary>
    public abstract class Command
    {
        public abstract void Redo();
        public abstract void Undo();
    }


    internal class AddCommand : Command
    {
        private IList list;
        private object item;
        private int position;

        public AddCommand(object target, IList list, int position)
        {
            item = target;
            this.list = list;
            this.position = position;
        }

        public override void Redo() { list.Insert(position, item); }

        public override void Undo() { list.RemoveAt(position); }
    }

}
