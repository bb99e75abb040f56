using Microsoft.AspNetCore.Identity;

namespace dynapp.Identity
{
    /// <summary>
    /// The application's sign-in user, stored in the DynappUser table.
    /// </summary>
    public class DynappUser : IdentityUser
    {
    }
}
