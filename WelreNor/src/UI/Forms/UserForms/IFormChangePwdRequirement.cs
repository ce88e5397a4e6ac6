namespace WelreNor.UI.Forms.UserForms
{
    /// <summary>
    /// Lets a form ask for a password change to be synced with the server.
    /// </summary>
    public interface IFormChangePwdRequirement
    {
        /// <summary>
        /// 执行假定的更改密码后同步服务器逻辑。若False则说明服务器未被联通。
        /// </summary>
        /// <returns>false : 网络故障(断开); true: 未断开</returns>
        bool ServerChangePwd(string oldPwd, string newPwd);
    }
}
