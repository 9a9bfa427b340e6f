using System.Collections.Generic;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// The rules of the password policy, one sentence each, as the _PasswordPolicyRules partial lists them
    /// beside a password box.
    /// </summary>
    public class PasswordPolicyRulesModel
    {
        public List<string> PasswordPolicyRules { get; set; }
    }
}
