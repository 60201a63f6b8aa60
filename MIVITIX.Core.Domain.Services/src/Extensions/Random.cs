/*
 * Builds strings of random decimal digits and, for coded entities, keeps drawing new strings until
 * no stored entity of that type has the same Code. GenerateCode calls Generate for each candidate
 * and checks it against the unit of work's repository.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Interfaces;
using MIVITIX.Core.Domain.Data.Entities;

namespace MIVITIX.Core.Domain.Services.Extensions
{
    public static class Random
    {
        /// <summary>
        /// Shared by every call so successive strings continue one sequence.
        /// </summary>
        private static readonly System.Random Source = new System.Random();

        public static string Generate(int length)
        {
            var builder = new System.Text.StringBuilder();
            // One shared System.Random, locked because it is not thread-safe, so calls in quick
            // succession continue the same sequence.
            lock (Source)
            {
                for (int i = 0; i < length; i++)
                {
                    // Next(10) yields 0 to 9, so a length of 4 can give "0381" with its leading
                    // zero kept. A length of zero or less gives an empty string.
                    builder.Append(Source.Next(10));
                }
            }

            return builder.ToString();
        }

        public static string GenerateCode<T>(IUnitOfWork context, int length)
            where T : LISEntity, ICoded
        {
            var code = Generate(length);

            var repository = context.GetRepository<T>();

            // The lambda captures the local variable itself, so each reassignment below changes
            // the Code that the next Any query tests.
            Expression<Func<T, bool>> expression = p => p.Code == code;

            while (repository.GetAll(false).Any(expression))
            {
                code = Generate(length);
            }

            return code;
        }
    }
}
