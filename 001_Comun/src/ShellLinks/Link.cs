/*
 * Creates, deletes and checks Windows shortcut files (.lnk) in a given directory or special
 * folder. The shortcut's file name is built from the last name component of LinkPathName plus
 * ".lnk". The SpecialFolder overloads resolve the folder path and delegate to the string-path
 * versions. Creation goes through the Windows Script Host COM shortcut object, and every failure
 * is shown in a message box and reported as false.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Modelo;

namespace ShellLinks
{
    public class  Link
    {
        
        /// <summary>
        /// Checks only whether the .lnk file exists in DirectoryPath; TargetPathName is not
        /// consulted, so a shortcut pointing elsewhere also counts.
        /// </summary>
        public static  bool Exists(string  DirectoryPath,string TargetPathName,string LinkPathName)
        {
            DirectoryInfo  di=new DirectoryInfo  (DirectoryPath);
            FileInfo  fi=new FileInfo (LinkPathName);

            // Only the file name part of LinkPathName is used: "C:\x\App" becomes "App.lnk" and
            // "App.exe" becomes "App.exe.lnk" inside DirectoryPath.
            string linkpathname = di.FullName+ "\\"+fi.Name + ".lnk";

            FileInfo fin = new FileInfo(linkpathname);

            return fin.Exists;
        }

        public static bool Exists(Environment.SpecialFolder  folder,string TargetPathName,string LinkPathName )
        {
            return Exists(Environment.GetFolderPath(folder), TargetPathName, LinkPathName);
        }

        public static bool Update(Environment.SpecialFolder folder, string TargetPathName,string arguments, string LinkPathName, bool install)
        {
            return Update(Environment.GetFolderPath(folder), TargetPathName,arguments, LinkPathName, install);
        }

        public static bool Update(Environment.SpecialFolder folder, string TargetPathName, string LinkPathName, bool install)
        {
            return Update(Environment.GetFolderPath(folder), TargetPathName,  LinkPathName, install);
        }
       
        

        /// <summary>
        /// Create true makes the shortcut and false removes it. Both directions return true when
        /// the file already matches the requested state, and false after showing the error for any
        /// exception.
        /// </summary>
        public static bool Update(string DirectoryPath,string TargetPathName,string arguments,string LinkPathName,bool Create)
        {
            DirectoryInfo  di=new DirectoryInfo (DirectoryPath);
            FileInfo fi=new FileInfo (LinkPathName);

            string linkpathname=di.FullName+"\\"+fi.Name+".lnk";

            FileInfo fin=new FileInfo (linkpathname);

            if(Create)
            {
                // An existing shortcut is left untouched and counts as success, so a changed
                // target or changed arguments are not written to it.
                if(fin.Exists)return true;//ya existe

                try
                {
                    IWshRuntimeLibrary.WshShellClass wsc = new IWshRuntimeLibrary.WshShellClass();
                    IWshRuntimeLibrary.IWshShortcut  shortcut = (IWshRuntimeLibrary.IWshShortcut)wsc.CreateShortcut(fin.FullName);
                    shortcut.TargetPath = TargetPathName;
                    // The working directory is set to the folder that holds the target.
                    shortcut.WorkingDirectory  = Path.GetDirectoryName (TargetPathName);

                    // With null arguments the shortcut is saved without any Arguments value.
                    if(arguments!=null) shortcut.Arguments =arguments;


                    shortcut.Save();
                    return true;
                }
                catch(Exception x)
                {
                    MessageBox.Show ("Error creando acceso directo: "+linkpathname+Environment .NewLine +Environment .NewLine+
                        "Mensaje: "+x.Message ,"Shell Link Error",MessageBoxButtons .OK ,MessageBoxIcon .Hand );
                    return false;
                }
            
            }
            else //Remove
            {
                // Removing a shortcut that is not there counts as success.
                if(!fin.Exists )return true;//No existe

                try
                {
                    fin.Delete ();
                    return true;
                }
                catch(Exception x)
                {
                    MessageBox.Show ("Error eliminando acceso directo: "+linkpathname+Environment .NewLine +Environment .NewLine+
                        "Mensaje: "+x.Message ,"Shell Link Error",MessageBoxButtons .OK ,MessageBoxIcon .Hand );
                    return false;
                }               
            }
        }


        /// <summary>
        /// Passes null arguments, so shortcuts created through this overload carry no command-line
        /// arguments.
        /// </summary>
        public static bool Update(string DirectoryPath,string TargetPathName,string LinkPathName,bool Create)
        {
            return Update(DirectoryPath, TargetPathName, null, LinkPathName, Create);
        }
        
    }
}
