/*
 * Login form model; both fields are required, each with its own validation message.
 */
using System.ComponentModel.DataAnnotations;

namespace ELRETRA.DeviceConnector.Mobile.Data.Login;

public class LoginModel
{
    [Required(ErrorMessage = "Username is required")]
    public string? Username { get; set; }

    [Required(ErrorMessage = "Password is required")]
    public string? Password { get; set; }
}
