using System;

namespace ZenleVo.Task
{
    /// <summary>The commands an open task editor is sent.</summary>
    public enum TaskCommands { None, TasksUpdated }

    public static class TaskProcs
    {
        /// <summary>The task command a command object stands for (the command itself, or its name); None for any other.</summary>
        public static TaskCommands Commands_Task(object CommandObj)
        {
            if (CommandObj is TaskCommands command) return command;
            return Enum.TryParse(Convert.ToString(CommandObj), out TaskCommands named) ? named : TaskCommands.None;
        }
    }
}
