using System;
using System.Configuration;
using System.Reflection;
using System.Windows.Forms;

namespace mimenex
{
    static class Program
    {
        /// <summary>
        /// Opens PlatformMenuForm, or the form of mimenex that the first argument names; each
        /// further Field=Value sets that form's public static field before it opens.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            SqlHelper.UserID = ConfigurationManager.AppSettings["UserID"];
            Type type = args.Length == 0 ? typeof(PlatformMenuForm) : typeof(Program).Assembly.GetType("mimenex." + args[0], true);
            for (int i = 1; i < args.Length; i++)
            {
                string[] pair = args[i].Split(new[] { '=' }, 2);
                FieldInfo field = type.GetField(pair[0], BindingFlags.Public | BindingFlags.Static);
                field.SetValue(null, Convert.ChangeType(pair[1], field.FieldType));
            }
            Application.Run((Form)Activator.CreateInstance(type));
        }
    }
}
