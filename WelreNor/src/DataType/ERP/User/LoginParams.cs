/*
 * Bundles the user ID, password and company ID used together for a login, all set once through the
 * constructor.
 */
namespace WelreNor.DataType.ERP.User
{
    public class LoginParams
    {
        public long UserId;
        public string Pwd;
        public long CompanyId;

        public LoginParams(long userId, string pwd, long companyId)
        {
            this.UserId = userId;
            this.Pwd = pwd;
            this.CompanyId = companyId;
        }
    }
}
