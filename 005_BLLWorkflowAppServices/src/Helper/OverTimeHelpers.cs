using DAL.Workflow;
using DAL.Workflow.ApplicationContext;
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace BLL.Workflow.Helper
{
    /// <summary>The state a push tells the app a request is in.</summary>

    /// <summary>Mail template types (EmailTemplates.EmailTemplateTypeCode).</summary>

    /// <summary>What a mail template appends to its subject.</summary>



}
