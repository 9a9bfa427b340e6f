/*
 * Carries an IsAND flag, which is false unless set.
 */
using Requestor.Domain.Model.Entities;
using System.Linq.Expressions;

public class OperatorWithExpressionFunctionContainer
{
    public bool IsAND { get; set; } = false;
}
