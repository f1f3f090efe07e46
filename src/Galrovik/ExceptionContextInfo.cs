/*
 * Holds an exception with two groups of key-value context and renders them into one text report:
 * Info pairs, the exception message and each nested inner message, then the AdditionalInfo pairs
 * and the full trace between dashed rules.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Galrovik
{
    public class ExceptionContextInfo
    {
        public IDictionary<string, string> Info { get; private set; } = new Dictionary<string, string>();

        public IDictionary<string, string> AdditionalInfo { get; private set; } = new Dictionary<string, string>();

        public ExceptionContextInfo(Exception exception)
        {
            // FormatMessage reads this exception's members, so it needs a non-null exception.
            this.Exception = exception;
        }

        public ExceptionContextInfo AddInfo(string key, string value)
        {
            // Dictionary.Add throws ArgumentException on a duplicate key; the instance is returned
            // so calls can be chained.
            this.Info.Add(key, value);
            return this;
        }

        public ExceptionContextInfo AddAdditionalInfo(string key, string value)
        {
            this.AdditionalInfo.Add(key, value);
            return this;
        }

        public Exception Exception { get; private set; }

        public string FormatMessage()
        {
            var message = new StringBuilder();

            foreach (var item in this.Info)
                message.AppendLine(item.Key + " => " + item.Value);

            message.AppendLine("Mensagem: " + this.Exception.Message);

            var innerException = this.Exception.InnerException;
            int index = 1;

            // Walks the whole InnerException chain, numbering from 1 for the direct inner
            // exception.
            while(innerException != null)
            {
                message.AppendLine(string.Format("Detalhe {0}: {1}", index++, innerException.Message));
                innerException = innerException.InnerException;
            }

            message.AppendLine("----------------------------------------------------------------------------");
            message.AppendLine("Informações adicionais:");
            // AdditionalInfo pairs are listed in the dictionary's enumeration order, as are Info
            // pairs.
            foreach (var item in this.AdditionalInfo)
                message.AppendLine(item.Key + " => " + item.Value);
            message.AppendLine("----------------------------------------------------------------------------");

            message.AppendLine("----------------------------------------------------------------------------");
            message.AppendLine("Trace:");
            // Exception.ToString gives the type, message, stack trace and inner exceptions.
            message.AppendLine(this.Exception.ToString());
            message.AppendLine("----------------------------------------------------------------------------");

            return message.ToString();
        }
    }
}
