using System.Collections;

namespace SelvaRa.Scanner.Commands
{
    /// <summary>
    /// Undo/redo history. Add only records a command that has already been carried out.
    /// </summary>
    internal class CommandStack
    {
        private ArrayList commands = new ArrayList();
        private int position = 0;
        private int savedPosition = 0;

        /// <summary>
        /// Number of commands done (and not undone).
        /// </summary>
        public int Position
        {
            get { return position; }
        }

        public void Add(Command command)
        {
            commands.RemoveRange(position, commands.Count - position);
            if (savedPosition > position)
                savedPosition = -1;
            commands.Add(command);
            position++;
        }

        public bool CanUndo()
        {
            return position > 0;
        }

        public bool CanRedo()
        {
            return position < commands.Count;
        }

        public void Undo()
        {
            if (!CanUndo())
                return;
            position--;
            ((Command)commands[position]).Undo();
        }

        public void Redo()
        {
            if (!CanRedo())
                return;
            ((Command)commands[position]).Redo();
            position++;
        }

        public void Clear()
        {
            commands.Clear();
            position = 0;
            savedPosition = 0;
        }

        /// <summary>
        /// Marks the current position as the saved state of the document.
        /// </summary>
        public void Save()
        {
            savedPosition = position;
        }

        public bool IsModified()
        {
            return position != savedPosition;
        }
    }
}
