-- advAboUsu: the workers (icodclitrabajador) assigned to each client.
CREATE TABLE [dbo].[clitrabajadores] (
    [icodcli] int NULL,
    [icodclitrabajador] int NULL
)
GO
