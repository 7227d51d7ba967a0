// Stands in for the notice server at notifications.example: serves the files under wwwroot, also
// to the proxy-form requests that http_proxy sends. Bind it to 127.0.0.1 with --urls.
using Microsoft.AspNetCore.Builder;

namespace NotificationServer
{
    public class Program
    {
        public static void Main(string[] args)
        {
            WebApplication app = WebApplication.CreateBuilder(args).Build();
            app.UseStaticFiles();
            app.Run();
        }
    }
}
