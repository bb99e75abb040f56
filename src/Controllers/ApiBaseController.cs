/*
 * Shared base that routes API controllers by controller and action name.
 */
using Microsoft.AspNetCore.Mvc;

namespace calbevel.Controllers
{
    [Route("api/[controller]/[action]")]
    [ApiController]
    public class ApiBaseController : ControllerBase
    {
    }
}
