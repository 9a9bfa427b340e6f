/*
 * Registers and unregisters a mobile device for notifications under the signed-in user, through
 * the client instance service. Both actions answer 400 for a missing body or device id, and refuse
 * the Android platform, before the service is called.
 */
using System.Web.Http;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.IoC;
using RequestorApiDataStructures.Posts;
using RequestorWebMVC.Models.Attributes;

namespace RequestorWebMVC.Controllers.API;

[ExtendedApiAuthorize]
public class MobileDeviceController : BaseApiController
{
    private IClientInstanceService _clientInstanceService = IoCWorker.Resolve<IClientInstanceService>();

    [HttpPost]
    public IHttpActionResult RegisterDevice(RegisterDevicePost device)
    {
        if (device == null || device.DeviceId == null)
        {
            return BadRequest("Access denied. Cannot create user in ActiveDirectory.");
        }

        if (device.Platform == ClientInstancePlatformEnum.Android)
        {
            return BadRequest("Access denied. Cannot register Android GCM device, not any more.");
        }
        // Registration stores the user's key, display name and client IP alongside the device's
        // language and notification types.
        var user = GetUser();
        _clientInstanceService.RegisterClientInstance(device.DeviceId, device.Platform, device.NotificationLanguage, device.NotificationTypes, user.UserProviderKey, user.FullName_LastNameFirst, GetClientIp());
        return Ok();
    }

    [HttpPost]
    public IHttpActionResult UnregisterDevice(UnregisterDevicePost device)
    {
        if (device == null || device.DeviceId == null)
        {
            return BadRequest("Access denied. Cannot create user in ActiveDirectory.");
        }

        if (device.Platform == ClientInstancePlatformEnum.Android)
        {
            return BadRequest("Access denied. Cannot unregister Android GCM device, not any more.");
        }
        // Unregistering identifies the device only by id and platform; the caller's identity is
        // not passed.
        _clientInstanceService.UnregisterClientInstance(device.DeviceId, device.Platform);
        return Ok();
    }
}
