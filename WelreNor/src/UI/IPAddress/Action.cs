/*
 * Internal four-member action set; None is zero and so the default.
 */
using System;

namespace WelreNor.UI.IPAddress
{
    enum Action
    {
        None,
        Trim,
        Home,
        End
    }
} 
