/*
 * Names the workflow server's response codes and its REST endpoints, split into point groups and
 * points. Each group and point carries its string form in a Description attribute, so code that
 * needs that string must read the attribute rather than call ToString. The two endpoint enums take
 * implicit values from zero, so reordering them changes their numbers.
 */
using System.ComponentModel;

namespace Garletor.MultiTrans.Integration.Core.Services.Workflow.Server.Constants
{
    public enum ResponseStatus
    {
        /// <summary>
        /// These values equal the HTTP status codes, so an integer status can be cast straight to
        /// this enum. For example, 200 becomes Success, while 404 casts to an unnamed value, and
        /// Enum.IsDefined returns false for it.
        /// </summary>
        Success = 200,
        BadRequest = 400,
    }
    public enum RestPointGroup
    {
        /// <summary>
        /// The attribute string starts in lower case, for example "system", while the member is
        /// System, so the two only match if compared without regard to case.
        /// </summary>
        [Description("system")]
        System,
        [Description("language")]
        Language,
        [Description("invoice")]
        Invoice,
        [Description("domain")]
        Domain,
        [Description("task")]
        Task,
        [Description("category")]
        Category,
        [Description("quote")]
        Quote,
        [Description("document")]
        Document,
        [Description("project")]
        Project,
    }

    /// <summary>
    /// Nothing in these enums ties a point to its group. Pairing GetTasks with Task, for example,
    /// is left to the code that uses them.
    /// </summary>
    public enum RestPoint
    {
        [Description("version")]
        Version,
        /// <summary>
        /// The attribute string here is camel case, for example "getLanguageList" for
        /// GetLanguageList, so it differs from the member name only in its first letter.
        /// </summary>
        [Description("getLanguageList")]
        GetLanguageList,
        [Description("getInvoice")]
        GetInvoice,
        [Description("getDomainList")]
        GetDomainList,
        [Description("getTasks")]
        GetTasks,
        [Description("updateTask")]
        UpdateTask,
        [Description("getCategoryList")]
        GetCategoryList,
        [Description("approveQuote")]
        ApproveQuote,
        [Description("cancelQuote")]
        CancelQuote,
        [Description("downloadQuote")]
        DownloadQuote,
        [Description("getQuote")]
        GetQuote,
        [Description("downloadDocument")]
        DownloadDocument,
        [Description("getReviewLink")]
        GetReviewLink,
        [Description("setReviewStatus")]
        SetReviewStatus,
        [Description("createProject")]
        CreateProject,
        [Description("createProjectGroup")]
        CreateProjectGroup,
        [Description("getProjectDetails")]
        GetProjectDetails,
        [Description("getProjectGroups")]
        GetProjectGroups,
        [Description("getProjects")]
        GetProjects,
        [Description("getProjectStatus")]
        GetProjectStatus,
        [Description("updateProject")]
        UpdateProject,
        [Description("updateProjectGroup")]
        UpdateProjectGroup,
        [Description("authenticateUser")]
        AuthenticateUser,
        [Description("getStudioPackage")]
        GetStudioPackage,
        [Description("updateTaskWithPackage")]
        UpdateTaskWithPackage
    }
}
