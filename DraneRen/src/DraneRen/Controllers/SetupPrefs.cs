/*
 * Holds the VBSHost value that SetupController writes into the first service endpoint address.
 */
using System;

namespace DraneRen.Controllers
{
    public class SetupPrefs
    {
        public String VBSHost { get; set; }
    }
}
