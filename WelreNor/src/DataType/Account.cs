/*
 * Holds one account's id, password, balance and privilege, and raises OnAccountChanged when a
 * property setter changes a value. Each setter compares the new value with the stored field first,
 * so assigning an equal value raises nothing. Subscribers are called one at a time through the
 * invocation list and receive the account itself. Writing the public underscore fields directly
 * skips the event.
 */
using WelreNor.Misc;
using System;

namespace WelreNor.DataType
{
    public class Account
    {
        public String _Id;
        public String _Mobile;
        public String _pwd;
        public Int32  _money;
        public String _privilege;

        public event AccountChangedEventHandler OnAccountChanged;
        /// <summary>
        /// Handlers get the account itself, after its field has already been updated.
        /// </summary>
        public delegate void AccountChangedEventHandler(Account accountNew);

        public String Id
        {
            get { return _Id; }
            set
            {
                if (_Id != value)
                {
                    _Id = value;
                    if (OnAccountChanged != null)
                    {
                        // Handlers run in subscription order through DynamicInvoke, so an
                        // exception in one of them arrives wrapped in TargetInvocationException
                        // and the remaining handlers are not called.
                        foreach (var d in OnAccountChanged.GetInvocationList())
                        {
                            d.DynamicInvoke(this);
                        }
                    }
                }
            }
        }

        public String Pwd
        {
            get 
            {
                return _pwd;
            }
            set
            {
                if (_pwd != value)
                {
                    _pwd = value;
                    if (OnAccountChanged != null)
                    {
                        foreach (var d in OnAccountChanged.GetInvocationList())
                        {
                            d.DynamicInvoke(this);
                        }
                    }
                }
            }
        }

        public Int32 Money
        {
            get
            {
                return _money;
            }
            set
            {
                if (_money != value)
                {
                    _money = value;
                    if (OnAccountChanged != null)
                    {
                        foreach (var d in OnAccountChanged.GetInvocationList())
                        {
                            d.DynamicInvoke(this);
                        }
                    }
                }
            }
        }

        public String Privilege
        {
            get
            {
                return _privilege;
            }
            set
            {
                if (_privilege != value)
                {
                    _privilege = value;
                    if (OnAccountChanged != null)
                    {
                        foreach (var d in OnAccountChanged.GetInvocationList())
                        {
                            d.DynamicInvoke(this);
                        }
                    }
                }
            }
        }

        public override bool Equals(object obj)
        {
            Account b = obj as Account;
            // _Mobile is not compared, so two accounts that differ only in mobile number count as
            // equal.
            return b != null && this.Id == b.Id && this.Pwd == b.Pwd && this.Money == b.Money && this.Privilege == b.Privilege;  
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
