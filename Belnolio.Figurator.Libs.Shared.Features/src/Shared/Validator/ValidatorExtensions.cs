using System;
using System.Linq;
using FluentValidation;

namespace Belnolio.Figurator.Libs.Shared.Features.Shared.Validator
{
    /// <summary>
    /// Runs the FluentValidation validators written for an entity's type (or one of its base
    /// types) and throws the shared ValidationException when one fails. A type without a validator
    /// passes.
    /// </summary>
    public static class ValidatorExtensions
    {
        public static void Validate<T>(this T entity)
        {
            foreach (IValidator<T> validator in Validators<T>.All)
            {
                var result = validator.Validate(entity);
                if (!result.IsValid)
                {
                    throw new Belnolio.Figurator.Libs.Shared.Exceptions.ValidationException(
                        string.Join("; ", result.Errors.Select(e => e.ErrorMessage)));
                }
            }
        }

        /// <summary>
        /// Validators are found once per type among the loaded assemblies. IValidator is
        /// contravariant, so a validator of ProductJournalCommon also validates its subclasses.
        /// </summary>
        private static class Validators<T>
        {
            internal static readonly IValidator<T>[] All = AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => !a.IsDynamic)
                .SelectMany(a =>
                {
                    try
                    {
                        return a.GetTypes();
                    }
                    catch (System.Reflection.ReflectionTypeLoadException e)
                    {
                        return e.Types.Where(t => t != null).ToArray();
                    }
                })
                .Where(t => t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters
                            && typeof(IValidator<T>).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null)
                .Select(t => (IValidator<T>)Activator.CreateInstance(t))
                .ToArray();
        }
    }
}
