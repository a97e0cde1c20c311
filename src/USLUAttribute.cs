/*
 * Declares an empty base attribute and three empty marker attributes derived from it.
 */
using System;

public class USLUAttribute : System.Attribute
{
}

public class DontSaveMember : USLUAttribute
{
}

public class SaveMember : USLUAttribute
{
}

public class SaveNoMembers : USLUAttribute
{
}
