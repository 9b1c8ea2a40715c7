using System.Collections;

namespace SelvaRa.Scanner.Commands
{
    /// <summary>
    /// Several commands undone and redone as one.
    /// </summary>
    internal class CompositeCommand : Command
    {
        private IList commands = new ArrayList();

        public IList Commands
        {
            get { return commands; }
        }

        public override void Redo()
        {
            for (int i = 0; i < commands.Count; i++)
                ((Command)commands[i]).Redo();
        }

        public override void Undo()
        {
            for (int i = commands.Count - 1; i >= 0; i--)
                ((Command)commands[i]).Undo();
        }
    }

    /// <summary>
    /// Removal of an item from a list at a position: an AddCommand the other way round.
    /// </summary>
    internal class DeleteCommand : AddCommand
    {
        public DeleteCommand(object target, IList list, int position)
            : base(target, list, position)
        {
        }

        public override void Redo() { base.Undo(); }

        public override void Undo() { base.Redo(); }
    }

    /// <summary>
    /// Change of a property of an object from an old value to a new one.
    /// </summary>
    internal class ChangePropertyCommand : Command
    {
        private object target;
        private string property;
        private object newValue;
        private object oldValue;

        public ChangePropertyCommand(object target, string property, object newValue, object oldValue)
        {
            this.target = target;
            this.property = property;
            this.newValue = newValue;
            this.oldValue = oldValue;
        }

        public override void Redo() { SetValue(newValue); }

        public override void Undo() { SetValue(oldValue); }

        private void SetValue(object value)
        {
            target.GetType().GetProperty(property).SetValue(target, value, null);
        }
    }
}
