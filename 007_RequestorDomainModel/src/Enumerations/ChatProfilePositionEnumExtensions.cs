/*
 * Extension predicates on ChatProfilePositionEnum: IsBottom is true only for LeftBottom and
 * RightBottom, IsLeft only for LeftBottom and LeftMiddle, and every other value gives false.
 */
namespace Requestor.Domain.Model.Enumerations
{
    public static class ChatProfilePositionEnumExtensions
    {
        public static bool IsBottom(this ChatProfilePositionEnum en) {
            return en == ChatProfilePositionEnum.LeftBottom || en == ChatProfilePositionEnum.RightBottom;
        }
        public static bool IsLeft(this ChatProfilePositionEnum en) {
            return en == ChatProfilePositionEnum.LeftBottom || en == ChatProfilePositionEnum.LeftMiddle;
        }
    }

}
