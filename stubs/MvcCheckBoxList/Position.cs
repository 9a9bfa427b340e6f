// Stand-in for MvcCheckBoxList (MvcCheckBoxList.Model.Position): how the check boxes of a list are laid out.
namespace MvcCheckBoxList.Model
{
    public enum Position
    {
        Horizontal,
        Vertical
    }
}
