-- advAboUsu: the task lists of the task manager: name, the query or case they come from, and their saved filter; id is the identity.
CREATE TABLE [dbo].[gestorlistatareas] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idConsulta] int NULL,
    [nombre] nvarchar(255) NULL,
    [inumexp] int NULL,
    [iyear] int NULL,
    [filtroRealizada] int NULL,
    [filtroCampo] nvarchar(255) NULL,
    [filtroValor] nvarchar(255) NULL,
    CONSTRAINT [PK_gestorlistatareas] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
