/*
 * Runs commands and keeps them on a stack so that the most recent one is undone first; an undo on
 * an empty stack does nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class MoveTroop
{
    public Stack<ICommand> commands;

    public MoveTroop()
    {
        commands = new Stack<ICommand>();
    }

    public void AddCommand(ICommand newCommand)
    {
        // Execute runs before the push, so a command whose Execute throws is never recorded for
        // undo.
        newCommand.Execute();
        commands.Push(newCommand);
    }

    public void UndoCommand()
    {
        if (commands.Count > 0)
        {
            ICommand lastMove = commands.Pop();
            lastMove.Undo();
        }
    }
}
public interface ICommand
{
    void Execute();
    void Undo();
}
