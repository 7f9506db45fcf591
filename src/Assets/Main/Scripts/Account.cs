/*
 * Holds the player's money, gold and special-item counts as one shared object, loaded from
 * SecurePlayerPrefs on the first read of Instance. Save writes each value back as a string under
 * the keys Load reads; field changes stay in memory until then, and listeners hear of them only
 * through AccountChanged.
 */
using System;
using System.Collections.Generic;

namespace WelbeVel
{
    /// <summary>
    /// the player's money, gold and special items, saved through SecurePlayerPrefs
    /// </summary>
    public class Account
    {
        private static Account mInstance;

        // the saved account, else a new one
        public static Account Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = Load();
                }
                return mInstance;
            }
        }

        public event Action OnAccountChanged;

        public int SoftCurrency;//money
        public int HardCurrency;//gold
        public Dictionary<SpecialType, int> SpecialPowerAmounts = new Dictionary<SpecialType, int>();

        public void AccountChanged()
        {
            // With no subscribers the event is null, and invoking it would throw.
            if (OnAccountChanged != null)
            {
                OnAccountChanged();
            }
        }

        public void Save()
        {
            SecurePlayerPrefs.SetString("SoftCurrency", SoftCurrency.ToString());
            SecurePlayerPrefs.SetString("HardCurrency", HardCurrency.ToString());
            foreach (KeyValuePair<SpecialType, int> amount in SpecialPowerAmounts)
            {
                // Keys are the enum name plus "_Amount", such as "Airstrike_Amount".
                SecurePlayerPrefs.SetString(amount.Key + "_Amount", amount.Value.ToString());
            }
            ZPlayerPrefs.Save();
        }

        private static Account Load()
        {
            Account account = new Account();
            // A missing key gives "0", so 0; a stored value that is not a number makes int.Parse
            // throw.
            account.SoftCurrency = int.Parse(SecurePlayerPrefs.GetString("SoftCurrency", "0"));
            account.HardCurrency = int.Parse(SecurePlayerPrefs.GetString("HardCurrency", "0"));
            foreach (SpecialType type in Enum.GetValues(typeof(SpecialType)))
            {
                // Each SpecialType gets an entry, 0 when nothing is saved.
                account.SpecialPowerAmounts[type] = int.Parse(SecurePlayerPrefs.GetString(type + "_Amount", "0"));
            }
            return account;
        }
    }
}
