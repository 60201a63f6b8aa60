/*
 * A message rule with a settable description whose Validate returns null for every message, so it
 * never reports a failure.
 */
using MIVITIX.LIS.HL7.Models.Messages;
using MIVITIX.LIS.HL7.Validation;
using System;

namespace Bindings
{
    class PlaceholderRule : IMessageRule
    {
        private String _description;

        public String Description
        {
            get => _description;
            set => _description = value;
        }

        public ValidationException Validate(Message message)
        {
            return null;
        }
    }
}
