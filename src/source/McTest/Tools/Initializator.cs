namespace SelvaRa.Scanner.Tools
{
    using System;
    using System.Reflection;

    /// <summary>
    /// Marks a class whose public static Register() method must be called before the class is used.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class NeedRegisterAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks a member left out of the documentation.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class ExcludeDocumentationAttribute : Attribute
    {
    }

    /// <summary>
    /// Calls Register() of every [NeedRegister] class of an assembly.
    /// </summary>
    public class Initializator
    {
        private Initializator()
        {
        }

        public static void InitializeAssembly(Assembly assembly)
        {
            foreach (Type type in assembly.GetTypes())
            {
                if (type.IsDefined(typeof(NeedRegisterAttribute), false))
                {
                    type.GetMethod("Register").Invoke(null, null);
                }
            }
        }
    }
}
