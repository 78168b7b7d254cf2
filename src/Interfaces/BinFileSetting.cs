/*
 * Describes one adjustable setting of a binary file: its type, display text and description, a
 * pair of delegates that read and write its value, and a list of allowed values.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace tormemex.com.Interfaces
{
    public class BinFileSetting
    {
        public BinFileSetting(BinFileSettingType binSettingType, string text, string description)
        {
            this.BinFileSettingType = binSettingType;
            Text = text;
            Description = description;
        }

        private IList<string> _values;

        public delegate object GetSettingValue();
        public delegate void SetSettingValue(object value);

        public SetSettingValue SetValue;
        public GetSettingValue GetValue;
        public BinFileSettingType BinFileSettingType { get; set; }
        public string Text { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// The getter never returns null: a missing or null-assigned list is replaced by a new
        /// empty one on the next read.
        /// </summary>
        public IList<string> Values
        {
            get
            {
                if (_values == null)
                {
                    _values = new List<string>();
                }
                return _values;
            }
            set
            {
                _values = value;
            }
        }
    }
}
