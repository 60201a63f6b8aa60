// The screens name the comment-button kinds as ButtonComments.TypeComment.X from namespaces (App.Billing, ...) in
// which the namespace LIS.Express.Controls.ButtonComments is not in scope: one alias for the whole part.
global using ButtonComments = LIS.Express.Controls.ButtonComments;
