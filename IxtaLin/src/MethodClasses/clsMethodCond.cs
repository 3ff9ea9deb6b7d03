/*
 * A conditioning method (.mthdc): tasks that refill the capillaries with conditioning solution or
 * gel. It gets no results folder.
 */
using System;

namespace IxtaLin.MethodClasses
{
    public class clsMethodCond : clsMethod
    {
        public clsMethodCond(string file) : base(methodTypes.CONDITIONING)
        {
            Read(file);
        }

        public clsMethodCond(clsMethodCond m) : base(m)
        {
        }

        protected override void Exchange(Func<string, string, string> x)
        {
            base.Exchange(x);
            MethodType = methodTypes.CONDITIONING;
        }
    }
}
