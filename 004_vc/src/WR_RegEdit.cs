/*
 * Wraps Microsoft.Win32 registry calls that read, write, delete and test for keys and values named
 * by backslash paths. Each path begins with a hive name. write and read pass the full path to the
 * static Registry methods. The delete and exists methods drop that first segment and resolve the
 * rest against the RegistryKey passed in. The class holds no state, so Dispose does nothing beyond
 * suppressing finalization.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;

class WR_RegEdit : IDisposable
{
    public WR_RegEdit()
    {
    }

    private void CleanUp()
    {
    }

    public void DeleteValue(string path, string element, RegistryKey key)
    {
        RegistryKey softWare;
        // Drops the hive segment, so "HKEY_CURRENT_USER\Software\App" becomes "Software\App". With
        // no backslash, IndexOf gives -1, so nothing is removed.
        int firstcross = path.IndexOf("\\") + 1;
        path = path.Remove(0, firstcross);
        // The key is opened writable because deleting a value needs write access.
        softWare = key.OpenSubKey(path, true);
        softWare.DeleteValue(element);
        softWare.Close();
    }

    public void write(string path, string element, object data, RegistryKey key)
    {
        // key is not used here; SetValue takes the hive from the path and creates missing keys.
        Registry.SetValue(path, element, data);
    }

    public object read(string path, string element)
    {
        // Gives the string "NULL" when the key exists but lacks the value, and null when the key
        // itself is missing.
        object value = Registry.GetValue(path, element, "NULL");
        GC.KeepAlive(this);
        return value;
    }

    //删除键
    public void DeleteRegistKey(string path, RegistryKey key)
    {
        int firstcross = path.IndexOf("\\") + 1;
        path = path.Remove(0, firstcross);
        // DeleteSubKey throws if the key still has subkeys; DeleteRegistKeyTree below removes them
        // too.
        key.DeleteSubKey(path);
        // Closes the caller's key, so the caller cannot use it after this call.
        key.Close();
    }
    //删除键树
    public void DeleteRegistKeyTree(string path, RegistryKey key)
    {
        int firstcross = path.IndexOf("\\") + 1;
        path = path.Remove(0, firstcross);
        key.DeleteSubKeyTree(path);
        key.Close();
    }
    //检查注册表中键是否存在
    [return: MarshalAs(UnmanagedType.U1)]
    public bool IsRegeditExit(string path, string name, RegistryKey key)
    {
        string[] subkeyNames;  //用于保存注册表中的键名
        string[] paths;
        char[] charseparator = new char[] { '\\' }; //创建字符数组

        //从路径字符串path中分离出各个路径
        paths = path.Split(charseparator);
        // paths[0] is the hive and is skipped. A missing segment means the key is not there.
        RegistryKey software = key.OpenSubKey(paths[1].ToString(), true);
        int pathslength = paths.Length;
        // With exactly two segments, the key from paths[1] is the target. Otherwise each later
        // segment is opened in turn: "HKLM\SOFTWARE\A" opens SOFTWARE, then A.
        if (2 != pathslength)
        {
            //逐级打开子键
            for (int i = 2; i < pathslength && software != null; i++)
            {
                software = software.OpenSubKey(paths[i], true);
            }
        }
        if (software == null)
        {
            return false;
        }

        subkeyNames = software.GetSubKeyNames();
        for (int i = 0; i < subkeyNames.Length; i++)
        {
            // Registry names are case-insensitive (Mono hands sub-key names back lower-cased).
            if (string.Equals(subkeyNames[i], name, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
        }
        return false;
    }
    //检查键的属性的值是否存在
    [return: MarshalAs(UnmanagedType.U1)]
    public bool IsRegeditKeyExist(string path, string name, RegistryKey key)
    {
        string[] subkeyNames;  //用于保存注册表中的键名
        string[] paths;
        char[] charseparator = new char[] { '\\' }; //创建字符数组
        //从路径字符串path中分离出各个路径
        paths = path.Split(charseparator);
        RegistryKey software = key.OpenSubKey(paths[1].ToString(), true);
        int pathslength = paths.Length;
        if (2 != pathslength)
        {
            //逐级打开子键
            for (int i = 2; i < pathslength && software != null; i++)
            {
                software = software.OpenSubKey(paths[i], true);
            }
        }
        if (software == null)
        {
            return false;
        }
        // Compares value names, not sub-key names, so this method tests for a value inside the key
        // at path.
        subkeyNames = software.GetValueNames();
        for (int i = 0; i < subkeyNames.Length; i++)
        {
            if (string.Equals(subkeyNames[i], name, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
        }
        return false;
    }

    //实现IDisposable接口中的Dispose方法
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            //Clean up managed objects
            CleanUp();
        }
    }
    public void Dispose()
    {
        Dispose(true);
        // Tells the GC that no finalizer work remains for this object.
        GC.SuppressFinalize(this);
    }
}
