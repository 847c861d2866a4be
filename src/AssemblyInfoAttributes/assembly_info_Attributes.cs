namespace Utility.AssemblyInfoAttributes
{
   using System;

   /// <summary>
   ///     Defines a time bomb attribute for assembly
   /// </summary>
   [AttributeUsage(AttributeTargets.Assembly)]
   public class TimeBombAttribute : Attribute
   {
      /// <summary>
      ///     Constructor for a time bomb attribure
      /// </summary>
      /// <param name="timeBomb">Time bomb value</param>
      public TimeBombAttribute(bool timeBomb)
      {
         // The attribute can only be placed on an assembly and, by AttributeUsage defaults, only
         // once per assembly. The value is fixed when the attribute is constructed.
         this.TimeBomb = timeBomb;
      }

      /// <summary>
      ///     Gets the time bomb value
      /// </summary>
      public virtual bool TimeBomb { get; }
   }

   /// <summary>
   ///     Defines a profile attribute for the assembly
   /// </summary>
   [AttributeUsage(AttributeTargets.Assembly)]
   public class ProfileAttribute : Attribute
   {
      /// <summary>
      ///     Constructor for a ProfileAttribute
      /// </summary>
      /// <param name="profile">Profile value</param>
      public ProfileAttribute(string profile)
      {
         // The profile string is stored as given, including null.
         this.Profile = profile;
      }

      /// <summary>
      ///     Gets the profile of the assembly
      /// </summary>
      public string Profile { get; }
   }

   /// <summary>
   ///     Defines a simple version major attribute for assembly
   /// </summary>
   [AttributeUsage(AttributeTargets.Assembly)]
   public class SimpleVersionMajorAttribute : Attribute
   {
      /// <summary>
      ///     Constructor for a simple version major attribute
      /// </summary>
      /// <param name="simpleVersionMajor">Simple version major value</param>
      public SimpleVersionMajorAttribute(int simpleVersionMajor)
      {
         // Major, minor, micro and update are separate assembly-level attributes, so each part of
         // the version is read on its own.
         this.SimpleVersionMajor = simpleVersionMajor;
      }

      /// <summary>
      ///     Gets simple version major value
      /// </summary>
      public int SimpleVersionMajor { get; }
   }

   /// <summary>
   ///     Defines a simple version micro attribute for assembly
   /// </summary>
   [AttributeUsage(AttributeTargets.Assembly)]
   public class SimpleVersionMicroAttribute : Attribute
   {
      /// <summary>
      ///     Constructor for a simple version micro attribute
      /// </summary>
      /// <param name="simpleVersionMicro">Simple version micro value</param>
      public SimpleVersionMicroAttribute(int simpleVersionMicro)
      {
         // The micro part can be any int, because the constructor does not check its range.
         this.SimpleVersionMicro = simpleVersionMicro;
      }

      /// <summary>
      ///     Gets simple version micro value
      /// </summary>
      public int SimpleVersionMicro { get; }
   }

   /// <summary>
   ///     Defines a simple version minor attribute for assembly
   /// </summary>
   [AttributeUsage(AttributeTargets.Assembly)]
   public class SimpleVersionMinorAttribute : Attribute
   {
      /// <summary>
      ///     Constructor for a simple version minor attribute
      /// </summary>
      /// <param name="simpleVersionMinor">Simple version minor value</param>
      public SimpleVersionMinorAttribute(int simpleVersionMinor)
      {
         // The minor part is stored unchecked, so negative values are accepted.
         this.SimpleVersionMinor = simpleVersionMinor;
      }

      /// <summary>
      ///     Gets simple version minor value
      /// </summary>
      public int SimpleVersionMinor { get; }
   }

   /// <summary>
   ///     Defines a simple version update attribute for assembly
   /// </summary>
   [AttributeUsage(AttributeTargets.Assembly)]
   public class SimpleVersionUpdateAttribute : Attribute
   {
      /// <summary>
      ///     Constructor for a simple version update attribute
      /// </summary>
      /// <param name="simpleVersionUpdate">Simple version update value</param>
      public SimpleVersionUpdateAttribute(int simpleVersionUpdate)
      {
         // The update part is kept as given and is read-only after construction.
         this.SimpleVersionUpdate = simpleVersionUpdate;
      }

      /// <summary>
      ///     Gets simple version update value
      /// </summary>
      public int SimpleVersionUpdate { get; }
   }

   /// <summary>
   ///     Defines a updater attribute for assembly
   /// </summary>
   [AttributeUsage(AttributeTargets.Assembly)]
   public class UpdaterAttribute : Attribute
   {
      /// <summary>
      ///     Constructor for a simple version updater attribute
      /// </summary>
      /// <param name="updater">Indicates whether the supplied assembly is an updater of not</param>
      public UpdaterAttribute(bool updater)
      {
         // Updater is virtual, so a derived attribute can override the reported value.
         this.Updater = updater;
      }

      /// <summary>
      ///     Gets updater value which indicates whether the supplied assembly is an updater of not
      /// </summary>
      public virtual bool Updater { get; }
   }

   /// <summary>
   ///     Defines a user software key attribute for assembly
   /// </summary>
   [AttributeUsage(AttributeTargets.Assembly)]
   public class UserSoftwareKeyAttribute : Attribute
   {
      /// <summary>
      ///     Constructor for a simple version user software key attribute
      /// </summary>
      /// <param name="userSoftwareKey">Indicates whether the supplied assembly is an user software key of not</param>
      public UserSoftwareKeyAttribute(bool userSoftwareKey)
      {
         // UserSoftwareKey is virtual and can be overridden by a derived attribute. Otherwise it
         // returns the constructor argument.
         this.UserSoftwareKey = userSoftwareKey;
      }

      /// <summary>
      ///     Gets user software key value which indicates whether the supplied assembly is an user software key of not
      /// </summary>
      public virtual bool UserSoftwareKey { get; }
   }
}
