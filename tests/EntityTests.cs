/*
 * Checks the entity layer directly. Validation must refuse bad names without changing them or
 * raising PropertyChanged, and renames must reach the underlying entity. Loading each entity set
 * into a context must link related entities both ways, whatever order the loads were queued in,
 * and loading a set again must not add copies.
 */
using System.ComponentModel.DataAnnotations;
using System.Windows;
using TreeViewDNDWithRia;
using TreeViewDNDWithRia.ViewModels;
using TreeViewDNDWithRia.Web;

namespace Tests
{
    public class EntityTests
    {
        [Fact]
        public void RenameRefusedByValidationKeepsTheOldName()
        {
            using var run = new AppRun();
            // Categories[0] is Beverages and its first product is Chai, as the later asserts show.
            var category = ((TreeViewViewModel)run.Tree.DataContext).Categories[0];
            var product = category.Products[0];
            var changed = new List<string>();
            category.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            // Empty and over-long names throw ValidationException: 16 characters for a category
            // name, 41 for a product name.
            Assert.Throws<ValidationException>(() => category.Name = "");
            Assert.Throws<ValidationException>(() => category.Name = new string('x', 16));
            Assert.Throws<ValidationException>(() => product.Name = new string('x', 41));
            Assert.Equal("Beverages", category.Name);
            Assert.Equal("Chai", product.Name);

            // Setting the name it already has raises nothing. The refused sets above raised
            // nothing either, so the only event is the one for Drinks.
            category.Name = "Beverages";
            category.Name = "Drinks";
            Assert.Equal(["Name"], changed);
            // The rename is written through to the entity's CategoryName.
            Assert.Equal("Drinks", category.CategoryModel.CategoryName);
        }

        [Fact]
        public void OrdersLoadWithTheirDetailsResolvedAmongTheContextsEntities()
        {
            using var run = new AppRun();
            // This is a context of its own, not the app's. Its four loads are only queued until
            // Run below completes them.
            var context = new DomainServiceNorthwind();
            context.Load(context.GetOrdersQuery(), null, null);
            context.Load(context.GetOrder_DetailsQuery(), null, null);
            context.Load(context.GetProductsQuery(), null, null);
            context.Load(context.GetCategoriesQuery(), null, null);
            // Order details are loaded before the products and categories they point to, yet the
            // asserts below find every link resolved.
            Deployment.Current.Dispatcher.Run();

            var order = context.Orders.First();
            Assert.Equal(new DateTime(1996, 7, 4), order.OrderDate);
            Assert.Equal([11, 42, 72], order.Order_Details.Select(detail => detail.ProductID));
            Assert.All(order.Order_Details, detail => Assert.Same(order, detail.Order));
            var cheese = order.Order_Details.First().Product;
            Assert.Equal("Queso Cabrales", cheese.ProductName);
            Assert.Equal("Dairy Products", cheese.Category.CategoryName);
            Assert.Contains(cheese, cheese.Category.Products);

            // Loading the details a second time leaves five of them and the same last instance, so
            // reloaded entities merge into the ones already held.
            var detail = context.Order_Details.Last();
            context.Load(context.GetOrder_DetailsQuery(), null, null);
            Deployment.Current.Dispatcher.Run();
            Assert.Equal(5, context.Order_Details.Count());
            Assert.Same(detail, context.Order_Details.Last());
        }

        [Fact]
        public void WebContextCurrentIsTheContextCreated()
        {
            // The constructor itself sets Current, without an AppRun or a started app.
            var context = new WebContext();
            Assert.Same(context, WebContext.Current);
        }
    }
}
