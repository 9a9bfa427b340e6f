/*
 * Kinds of offer recorded in a ChatSessionExpression.
 */
namespace Requestor.Domain.Model.Chat
{
	public enum ChatSessionOfferType
	{
		Add,
		PassOn
	}
}
