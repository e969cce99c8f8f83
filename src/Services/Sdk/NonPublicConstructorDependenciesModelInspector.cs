/*
 * Model inspector that adds every non-public instance constructor of the implementation type as a
 * constructor candidate. The base method is not called, so public constructors are not added here.
 */
namespace Renlavan.SDK.Services.Sdk
{
    using System.Reflection;
    using Castle.Core;
    using Castle.MicroKernel;
    using Castle.MicroKernel.ModelBuilder.Inspectors;

    public class NonPublicConstructorDependenciesModelInspector : ConstructorDependenciesModelInspector
    {
        public override void ProcessModel(IKernel kernel, ComponentModel model)
        {
            var constructor_cands = model.Implementation.GetConstructors(BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (var cand in constructor_cands)
            {
                model.AddConstructor(CreateConstructorCandidate(model, cand));
            }
        }
    }
}
