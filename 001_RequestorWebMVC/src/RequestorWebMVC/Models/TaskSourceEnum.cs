/*
 * Three task sources numbered 1 to 3; the default value 0 matches none of them.
 */
using System.Linq.Expressions;

namespace RequestorWebMVC.Models
{
    public enum TaskSourceEnum
    {
        MyTasks = 1,
        AssignedToMe = 2,
        Category = 3,
    }
}
