/*
 * One contract with two overloads, each returning a documentation string, one for a reflected
 * member and one for a whole type.
 */
using System;
using System.Reflection;

namespace RequestorWebMVC.Areas.HelpPage.ModelDescriptions
{
    public interface IModelDocumentationProvider
    {
        string GetDocumentation(MemberInfo member);

        string GetDocumentation(Type type);
    }
}
